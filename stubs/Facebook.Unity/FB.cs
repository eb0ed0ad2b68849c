// Stands in for the Facebook SDK, a sign-in and sharing service that is not rebuilt: it prints what it
// is handed and answers as a dialog the person completed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public class AccessToken { }

    public interface IFacebookCallbackHandler { }

    public static class FB
    {
        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Engine.Print("facebook share " + contentURL + " | " + contentTitle + " | " + contentDescription + " | " + photoURL);
            callback(new Result { PostId = "1" });
        }

        public static void AppRequest(string message, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            Engine.Print("facebook invite " + title + " | " + message + " | " + data);
            callback(new Result { RequestID = "1" });
        }

        /// <summary>
        /// Every answer is a success with an empty raw result and an empty dictionary, where the
        /// Facebook SDK fills both from the dialog's response.
        /// </summary>
        class Result : IShareResult, IAppRequestResult
        {
            public string Error { get { return null; } }
            public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
            public string RawResult { get { return string.Empty; } }
            public bool Cancelled { get { return false; } }
            public string PostId { get; set; }
            public string RequestID { get; set; }
            public IEnumerable<string> To { get { return new string[0]; } }
        }
    }
}

namespace Facebook.Unity.Canvas { }
