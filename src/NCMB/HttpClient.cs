/*
 * Declares the callback receiving an HTTP status code, response text and error, plus the four
 * request methods.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace NCMB
{
	#pragma warning disable 1591
	internal delegate void HttpClientCallback (int statusCode, string responseData, NCMBException e);
	#pragma warning restore 1591
}

namespace NCMB.Internal
{
	internal enum ConnectType {
		GET = 0,
		POST, 
		PUT,
		DELETE
	}
}
