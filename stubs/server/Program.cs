// Plain stand-in for the game's two web servers: the download server Notifications.cs reads
// (slow-motion switch and notification text) and the statistics server SendData.cs reports to.
// Usage: dotnet run --project stubs/server -- PORT Oui|Non "notification text"|Non [LOGFILE]
using System;
using System.IO;
using System.Net;
using System.Text;

public static class Program {

	static string slowMotion;
	static string notification;
	static string logFile;

	public static int Main (string[] args) {
		if(args.Length < 3){
			Console.Error.WriteLine("usage: DriftServer PORT Oui|Non \"notification text\"|Non [LOGFILE]");
			return 1;
		}
		int port = int.Parse(args[0]);
		slowMotion = args[1];
		notification = args[2];
		logFile = args.Length > 3 ? args[3] : null;

		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("DRIFT server stand-in on http://127.0.0.1:" + port + "/");
		while(true){
			HttpListenerContext context = listener.GetContext();
			try {
				Serve(context);
			}
			catch(Exception e){
				Console.Error.WriteLine(e.Message);
			}
		}
	}

	static void Serve (HttpListenerContext context) {
		HttpListenerRequest request = context.Request;
		string path = request.Url.AbsolutePath;
		int status = 200;
		string answer;

		if(path == "/uc" && request.QueryString["export"] == "download" && request.QueryString["id"] == "slowmotion-switch"){
			answer = slowMotion;
		}
		else if(path == "/uc" && request.QueryString["export"] == "download" && request.QueryString["id"] == "notification-text"){
			answer = notification;
		}
		else if(path == "/DRIFTData/DRIFTLevelCompleted.php" || path == "/DRIFTData/DRIFTLevelFailed.php"){
			string kind = path.EndsWith("Completed.php") ? "LevelCompleted" : "LevelFailed";
			StringBuilder line = new StringBuilder(kind);
			foreach(string key in request.QueryString.AllKeys){
				string value = request.QueryString[key];
				line.Append(" " + (key == null ? "" : key + "=") + (value == null ? "" : value.Replace("\n", "\\n")));
			}
			Report(line.ToString());
			answer = "OK";
		}
		else {
			status = 404;
			answer = "Not Found";
		}

		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	static void Report (string line) {
		Console.WriteLine(line);
		Console.Out.Flush();
		if(logFile != null){
			File.AppendAllText(logFile, line + Environment.NewLine);
		}
	}
}
