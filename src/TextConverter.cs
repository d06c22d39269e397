/*
 * Works on 25 numbered text file pairs kept in Russian and English folders. Start runs only
 * `MergeFiles`. It reads each pair line by line in step and writes lines of the form "n
 * english;russian" to the TEXTS folder. It logs SUCCESS when exactly 50 lines were written.
 * `CheckFiles` counts usable lines in each file of a pair on its own.
 */
using UnityEngine;
using System.IO;

public class TextConverter : MonoBehaviour{
		
		private string path = "/Users/user/Documents/U/HOMysticalOrder/Assets/Resources/";

		void Start () {	

				MergeFiles ();
		}

		/// <summary>
		/// A line counts when splitting on spaces gives two or more parts, which means it contains
		/// at least one space; any other line is logged as it is.
		/// </summary>
		void CheckFiles ()
		{
				for (int i = 1; i <= 25; i++) {
						FileInfo file_ru = new FileInfo (path + "/TEXTS_RU/" + i + ".txt");					
						StreamReader reader_ru = file_ru.OpenText ();
						
						FileInfo file_en = new FileInfo (path + "/TEXTS_EN/" + i + ".txt");					
						StreamReader reader_en = file_en.OpenText ();
						
						// A file passes only when both counts are exactly 50. The log shows the
						// TEXTS_RU count first.
						int count_en = 0;
						int count_ru = 0;
						
						while (!reader_ru.EndOfStream) {
								string line = reader_ru.ReadLine ();
								if (line != null) {
										string [] rows = line.Split (' ');
										if (rows.Length > 1)
												count_ru++;
										else
												Log.e (line);
								}					
						}
						
						while (!reader_en.EndOfStream) {
								string line = reader_en.ReadLine ();
								if (line != null) {
										string [] rows = line.Split (' ');
										if (rows.Length > 1)
												count_en++;
										else
												Log.e (line);
								}					
						}
						
						reader_ru.Close ();
						reader_en.Close ();
						
						string result = (count_en == 50 && count_ru == 50) ? "SUCCESS" : "FAIL";
						Log.e ("CHECK " + i + ".txt Complete " + result + " " + count_ru + "/" + count_en);
				}
		}
		
		void MergeFiles ()
		{
				for (int i = 1; i <= 25; i++) {					
						
						FileInfo outputFile = new FileInfo (path + "/TEXTS/" + i + ".txt");
						StreamWriter writer = new StreamWriter (outputFile.Create ());
						
						FileInfo file_ru = new FileInfo (path + "/TEXTS_RU/" + i + ".txt");					
						StreamReader reader_ru = file_ru.OpenText ();
						
						FileInfo file_en = new FileInfo (path + "/TEXTS_EN/" + i + ".txt");					
						StreamReader reader_en = file_en.OpenText ();
						
						int count = 0;
						
						// Stops at the end of the shorter file. Pairs are matched by position in
						// the files, not by the number token at the start of each line.
						while (!reader_ru.EndOfStream && !reader_en.EndOfStream) {
								
								string line_ru = reader_ru.ReadLine ();
								string line_en = reader_en.ReadLine ();
								
								if (line_ru != null && line_en != null) {
										string [] rows_ru = line_ru.Split (' ');
										string [] rows_en = line_en.Split (' ');
										
										// Both lines must contain a space; otherwise the pair is
										// skipped without a log and `count` does not advance, so
										// output numbers stay consecutive.
										if (rows_ru.Length > 1 && rows_en.Length > 1) {
												
												count++;
												
												string result_ru = string.Empty;
												string result_en = string.Empty;
												

												// Token 0 is dropped and the rest are joined again
												// with single spaces; Trim removes the trailing
												// space the loop leaves.
												for(int j = 1 ; j < rows_ru.Length ; j++)
												{
														result_ru += rows_ru[j]+" ";
												}
												for(int j = 1 ; j < rows_en.Length ; j++)
												{
														result_en += rows_en[j]+" ";
												}
												

												// Example: as the fourth kept pair, English "7 baz"
												// and Russian "7 foo bar" give "4 baz;foo bar",
												// since the number comes from `count`.
												string result = "" + count + " " + result_en.Trim ()+";"+ result_ru.Trim ();
												writer.WriteLine (result);
										}
								}
						}
						
						reader_ru.Close ();
						reader_en.Close ();
						writer.Close ();
						
						string result2 = (count == 50) ? "SUCCESS" : "FAIL";
						Log.e ("Generator " + i + ".txt Complete " + result2);
				}
		}
	
}
