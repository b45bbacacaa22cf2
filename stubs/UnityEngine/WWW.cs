// Stand-in for Unity's WWW: a real HTTP GET, started at once, that a coroutine can yield on until it is done.
// The environment variable DRIFT_SERVER (e.g. http://127.0.0.1:8080), when set, replaces the scheme and host
// of every request's URL (path and query are kept), so the game's servers can be reached on this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public class WWW : CustomYieldInstruction {

		static readonly HttpClient client = MakeClient();

		volatile bool done;
		string body = "";
		string failure;

		public WWW (string url) {
			Fetch(Redirect(url));
		}

		public bool isDone {
			get { return done; }
		}

		// The body of the answer; "" until done.
		public string text {
			get { return done ? body : ""; }
		}

		// null on success; the reason otherwise (no server, bad status, timeout).
		public string error {
			get { return done ? failure : null; }
		}

		public override bool keepWaiting {
			get { return !done; }
		}

		// Encodes as a form does (space as +).
		public static string EscapeURL (string s) {
			return WebUtility.UrlEncode(s);
		}

		static HttpClient MakeClient () {
			SocketsHttpHandler handler = new SocketsHttpHandler();
			handler.UseProxy = false;
			HttpClient c = new HttpClient(handler);
			c.Timeout = TimeSpan.FromSeconds(5);
			return c;
		}

		static string Redirect (string url) {
			string server = Environment.GetEnvironmentVariable("DRIFT_SERVER");
			if(string.IsNullOrEmpty(server)){
				return url;
			}
			server = server.TrimEnd('/');
			int scheme = url.IndexOf("://");
			if(scheme < 0){
				return url;
			}
			int path = url.IndexOf('/', scheme + 3);
			if(path < 0){
				return server + "/";
			}
			return server + url.Substring(path);
		}

		async void Fetch (string url) {
			try {
				HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
				body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if(!response.IsSuccessStatusCode){
					failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				response.Dispose();
			}
			catch(TaskCanceledException){
				failure = "Request timeout";
			}
			catch(Exception e){
				failure = string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message;
			}
			done = true;
		}
	}
}
