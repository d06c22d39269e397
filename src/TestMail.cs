using UnityEngine;

public class TestMail : MonoBehaviour {


		void Start () {
				
		}
		
		 void Update () {
		
		}
		private string MyEscapeURL (string url)

{

		return WWW.EscapeURL(url).Replace("+","%20");

}
	
		

		public void Test1 ()
		{
				string body = "---------------------------------" + "\n" +
						"Please let us know what's wrong and we'll get back to you as soon as we can."  + "\n" +
						"---------------------------------" + "\n" +
						"Device Information" + "\n" +

						"Hidden Objects Antique Office v1.1" + "\n" +
						"Device: "+SystemInfo.deviceModel+" "+SystemInfo.deviceType + "\n" +
						"OS Version: "+SystemInfo.operatingSystem + "\n" +
			"Language: "+Application.systemLanguage.ToString() + "\n" +

						 "========================" + "\n\n";

				// The link carries the literal words subject and body as its field values.
				Application.OpenURL ("mailto:support@studio.example?subject=subject&body=body");

		}

		
		public void Test2 ()
		{
				string body = "---------------------------------" + "\n" +
						"Please let us know what's wrong and we'll get back to you as soon as we can."  + "\n" +
						"---------------------------------" + "\n" +
						"Device Information" + "\n" +
						
						"Hidden Objects Antique Office v1.1" + "\n" +
						"Device: "+SystemInfo.deviceModel+" "+SystemInfo.deviceType + "\n" +
						"OS Version: "+SystemInfo.operatingSystem + "\n" +
			"Language: "+Application.systemLanguage.ToString() + "\n" +

						"========================" + "\n\n";

				string subject = WWW.EscapeURL ("Hidden Objects Antique Office game issue");

				Log.e (""+subject);
				Application.OpenURL ("mailto:support@studio.example?subject="+subject+"&body=body");

		}

		

		public void Test3 ()
		{
				string body = "---------------------------------" + "\n" +
						"Please let us know what's wrong and we'll get back to you as soon as we can."  + "\n" +
						"---------------------------------" + "\n" +
						"Device Information" + "\n" +
						
						"Hidden Objects Antique Office v1.1" + "\n" +
						"Device: "+SystemInfo.deviceModel+" "+SystemInfo.deviceType + "\n" +
						"OS Version: "+SystemInfo.operatingSystem + "\n" +
			"Language: "+Application.systemLanguage.ToString() + "\n" +

						"========================" + "\n\n";

				// The body text is replaced by "message" and sent wrapped in double quotes, with
				// the subject passed with raw spaces.
				body = "message";
				
				Application.OpenURL ("mailto:support@studio.example?subject=Hidden Objects Antique Office game issue&body=\""+body+"\"");
				

		}



		public void Test4 ()
		{
				string body = "---------------------------------" + "\n" +
						"Please let us know what's wrong and we'll get back to you as soon as we can."  + "\n" +
						"---------------------------------" + "\n" +
						"Device Information" + "\n" +
						
						"Hidden Objects Antique Office v1.1" + "\n" +
						"Device: "+SystemInfo.deviceModel+" "+SystemInfo.deviceType + "\n" +
						"OS Version: "+SystemInfo.operatingSystem + "\n" +
			"Language: "+Application.systemLanguage.ToString() + "\n" +

						"========================" + "\n\n";


				// `EscapeUriString` percent-encodes spaces and newlines, as "%20" and "%0A", but
				// leaves reserved characters such as "&", "?" and "=" as they are.
				body = System.Uri.EscapeUriString(body);

				Application.OpenURL ("mailto:support@studio.example?subject=Hidden Objects Antique Office game issue&body=\""+body+"\"");
		}

		public void Test5 ()
		{
				string body = "---------------------------------" + "\n" +
						"Please let us know what's wrong and we'll get back to you as soon as we can."  + "\n" +
						"---------------------------------" + "\n" +
						"Device Information" + "\n" +
						
						"Hidden Objects Antique Office v1.1" + "\n" +
						"Device: "+SystemInfo.deviceModel+" "+SystemInfo.deviceType + "\n" +
						"OS Version: "+SystemInfo.operatingSystem + "\n" +
			"Language: "+Application.systemLanguage.ToString() + "\n" +

						"========================" + "\n\n";

				
				// The device text goes in unescaped, raw spaces and newlines included, between
				// double quotes.
				Application.OpenURL ("mailto:support@studio.example?subject=Hidden Objects Antique Office game issue&body=\""+body+"\"");
		}


		public void Test6 ()
		{
				string subj = "Hidden Objects Antique Office game issue";

				string body = "---------------------------------" + "\n" +
						"Please let us know what's wrong and we'll get back to you as soon as we can."  + "\n" +
						"---------------------------------" + "\n" +
						"Device Information" + "\n" +
						
						"Hidden Objects Antique Office v1.1" + "\n" +
						"Device: "+SystemInfo.deviceModel+" "+SystemInfo.deviceType + "\n" +
						"OS Version: "+SystemInfo.operatingSystem + "\n" +
			"Language: "+Application.systemLanguage.ToString() + "\n" +

						"========================" + "\n\n";

				// Both fields pass through `MyEscapeURL`, so spaces become "%20" and newlines
				// "%0A"; no quotes are added around the body.
				Application.OpenURL ("mailto:support@studio.example?subject="+MyEscapeURL(subj)+"&body="+MyEscapeURL(body));
		}

}
