/*
 * Rewrites a levels text file into an output file, one output line per input line, each wrapped in
 * double quotes and followed by a comma. Tokens are separated by spaces. The first token is
 * skipped, and only tokens with at least five comma-separated fields are kept, cut to those five.
 */
using UnityEngine;
using System.IO;

public class LevelGeneratorU : MonoBehaviour {

		private string path = "/Users/user/Documents/U/HOMain";

		void Start () {	


				FileInfo outputFile = new FileInfo (path+"/levels_out.txt");
				StreamWriter writer = new StreamWriter(outputFile.Create());


				FileInfo file = new FileInfo(path+"/levels.txt");

				StreamReader reader = file.OpenText();

				while (!reader.EndOfStream) {

						string source = reader.ReadLine();

						string [] values = source.Split (' ');

						string result = string.Empty;

						for(int i = 1 ; i < values.Length ; i++)
						{
								string[] string_values = values[i].Split (',');
								// Example: "a,b,c,d,e,f" is written as "a,b,c,d,e", while a
								// four-field token such as "a,b,c,d" is left out.
								if(string_values.Length > 4)
								{
										if(result.Length > 0)result+=" ";
										result+=string_values[0]+",";
										result+=string_values[1]+",";
										result+=string_values[2]+",";
										result+=string_values[3]+",";
										result+=string_values[4];
								}
						}

						writer.WriteLine('"'+result+'"'+",");
				}

				reader.Close ();
				writer.Close ();

				Log.e ("GEnerator Complete");
		}
	

}
