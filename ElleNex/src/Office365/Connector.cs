using System;
using System.Net;
using Microsoft.SharePoint.Client;

namespace Office365
{
    /// <summary>
    /// Signs the requests of a SharePoint client context in with an Office 365 account.
    /// </summary>
    public class Connector
    {
        private readonly string _url;
        private readonly string _login;
        private readonly string _password;

        public Connector(string url, string login, string password)
        {
            _url = url;
            _login = login;
            _password = password;
        }

        /// <summary>
        /// Handler of ClientContext.ExecutingWebRequest: sends the account with the request.
        /// </summary>
        public void clientContext_ExecutingWebRequest(object sender, WebRequestEventArgs e)
        {
            e.Credentials = new NetworkCredential(_login, _password);
        }
    }
}
