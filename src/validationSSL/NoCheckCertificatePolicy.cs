using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace validationSSL
{
    /* http://answers.unity3d.com/questions/29493/webplayer-https-webrequest-fails-with-unitytlserro.html
     * "Unity doesn't validate SSL certificates."
     * Workaround from: http://answers.unity3d.com/questions/341682/warningunitytlserror-ssl-could-not-be-established-using-httpsititledownloaderstartstring.html
     */
    class NoCheckCertificatePolicy : ICertificatePolicy
    {
        /// <summary>
        /// Certificate policy for web requests.
        /// </summary>
        public NoCheckCertificatePolicy()
        {
        }

        /// <summary>
        /// Called per certificate check. A nonzero problem code returns false, which rejects the
        /// request.
        /// </summary>
        public bool CheckValidationResult(
            ServicePoint srvPoint, X509Certificate certificate,
            WebRequest request, int certificateProblem)
        {
            //Accept the certificate only when the platform reported no problem with it.
            return certificateProblem == 0;
        }
    }
}
