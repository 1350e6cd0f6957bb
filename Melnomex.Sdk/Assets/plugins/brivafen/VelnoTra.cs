/*
 * A Unity component that posts JSON messages to a server and decodes each reply into an OWMessage.
 * A lazily created singleton lives on a GameObject that persists across scenes. The send overloads
 * narrow step by step from body to message to JsonObject to string, adding at most one auth token
 * to the header along the way. A coroutine then posts the text as form field "json" and calls
 * either the success or the failure callback. All encoding and decoding goes through one static
 * CodecFactory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using UnityEngine;

namespace Melnomex.Server
{

    public class VelnoTra : MonoBehaviour
    {

        protected bool _debug = false;
        protected string _url = null;
        protected string _fbtoken;
        protected string _gtoken;
        protected string _ltoken;

        public VelnoTra ()
        {
        }

        /// <summary>
        /// Set only by getInstance, so a component added any other way is not tracked here.
        /// </summary>
        private static VelnoTra _this = null;

        public static VelnoTra getInstance ()
        {
            if (_this == null) {
                GameObject go = new GameObject ("VelnoTra");
                // DontDestroyOnLoad keeps the object, and the coroutines it runs, alive across
                // scene loads.
                GameObject.DontDestroyOnLoad (go);
                _this = go.AddComponent <VelnoTra> ();
            }
            return _this;
        }

        /// <summary>
        /// Being static, this is built once per domain, and it registers every codec at that point.
        /// </summary>
        protected static CodecFactory factory = new CodecFactory ();

        public bool DeveloperMode {
            get { return this._debug; }
            set { this._debug = value; }
        }

        public string Url {
            get { return _url; }
            set { _url = value; }
        }

        public string FbToken {
            get { return _fbtoken; }
            set { _fbtoken = value; }
        }

        public string GuestToken {
            get { return _gtoken; }
            set { _gtoken = value; }
        }

        public string LocalUserToken {
            get { return _ltoken; }
            set { _ltoken = value; }
        }

        public void send (OWBody b, Action<OWMessage,WWW> success, Action<Exception,WWW> failure) {
            send (new OWMessage (b), success, failure);
        }

        public void send (OWMessage m, Action<OWMessage,WWW> success, Action<Exception,WWW> failure) {
            JsonObject json = factory.encode (m);
            send (json, success, failure);
        }

        public void send (JsonObject json, Action<OWMessage,WWW> success, Action<Exception,WWW> failure)
        {
            // Precedence runs Facebook, then guest, then local, so only the first non-null token
            // is added. A token already in the header is kept. The json must have a "header"
            // child, which an encoded OWMessage has.
            if (FbToken != null) {
                JsonObject header = json.getChild ("header");
                if (!header.has ("fbtoken")) {
                    header.putString ("fbtoken", FbToken);
                }
            } else if (GuestToken != null) {
                JsonObject header = json.getChild ("header");
                if (!header.has ("gtoken")) {
                    header.putString ("gtoken", GuestToken);
                }
            } else if (LocalUserToken != null) {
                JsonObject header = json.getChild ("header");
                if (!header.has ("ltoken")) {
                    header.putString ("ltoken", LocalUserToken);
                }
            }

            // MiniJSON serialises the raw dictionary tree under the JsonObject.
            string s = MiniJSON.Json.Serialize (json.getValue ());
            send (s, success, failure);
        }

        public void send (string json, Action<OWMessage,WWW> success, Action<Exception,WWW> failure)
        {
            // Tokens are masked only in the log text; the string that is sent still carries them.
            Debug.Log ("SENDING: \n    " + Redact (json) + "\n");
            StartCoroutine (_send (json, success, failure));
        }

        private string Redact (string text)
        {
            if (text == null) {
                return text;
            }
            string[] tokens = { _fbtoken, _gtoken, _ltoken };
            foreach (string token in tokens) {
                if (!string.IsNullOrEmpty (token)) {
                    text = text.Replace (token, "***");
                }
            }
            return text;
        }

        public IEnumerator _send (string json, Action<OWMessage,WWW> success, Action<Exception,WWW> failure)
        {
            WWWForm form = new WWWForm ();
            form.AddField ("json", json);
            // A missing URL is only logged, and the request is still made with it.
            if (this._url == null || this._url.Length == 0) {
                Debug.Log ("ERROR: Server URL not set");
            }
            WWW www = new WWW (this._url, form);
            yield return www;
            if (www.error != null) {
                Debug.Log ("ERROR: " + www.error);
                if (failure != null) {
                    failure (null, www);
                }
            } else {
                Debug.Log ("RECEIVED: " + Redact (www.text));
                // Parse errors, decode errors and a reply that is not an OWMessage all reach
                // failure with the exception. An exception thrown inside success also ends up in
                // failure.
                try {
                    JsonObject res = new JsonObject (www.text);
                    OWMessage m = (OWMessage)factory.decode (res);
                    if (success != null) {
                        success (m, www);
                    }
                } catch (Exception exc) {
                    if (failure != null) {
                        failure (exc, www);
                    }
                }
            }

        }

        
        
        /// <summary>
        /// Produces text of the form "VelnoTra[url=...,fbtoken=...]" with the raw field values.
        /// </summary>
        public override string ToString () {
            string s = "VelnoTra[";
            s += "url=" + this._url;
            s += ",fbtoken=" + this._fbtoken;
            s += "]";
            return s;
        }

    }

}
