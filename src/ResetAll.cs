/*
 * Clears all saved PlayerPrefs on Start and writes a fixed set of starting values for progress,
 * store counts, energy, experience and money. It then saves and loads the menu scene. The saved
 * language and the current sound and music switches carry over. The energy and last-played keys
 * are stamped with the current local day of year and time of day.
 */
using UnityEngine;

public class ResetAll : MonoBehaviour {

	void Start () {

		// Read before DeleteAll so the chosen language survives; if none was saved, the lowercased
		// system language name is used instead.
		string language = PlayerPrefs.GetString("current_language",Application.systemLanguage.ToString().ToLower());

		PlayerPrefs.DeleteAll();

		// Covers levels 1 to 25, as do the later loops written with "< 26" or "<= 25".
		for(int i = 1 ; i < 26 ; i++)
		{
			PlayerPrefs.SetInt("CURRENT_LEVEL_STATUS_"+i , 0 );

			PlayerPrefs.SetInt("CURRENT_LEVEL_MODE_"+i , 1 );
		}
		
		PlayerPrefs.SetInt("pref_sound" , SoundManager.soundEnabled ? 1 : 0 );
		PlayerPrefs.SetInt("pref_music" , MusicManager.musicEnabled ? 1 : 0	 );

		for (int i = 1; i <= 25; i++) {
				PlayerPrefs.SetInt("level_no_"+i , 0);
				PlayerPrefs.SetInt("EXTRA_ITEMS_"+i,0);
		}

		PlayerPrefs.SetInt("store_count_1" , 3	 );
		PlayerPrefs.SetInt("store_count_2" , 0	 );
		PlayerPrefs.SetInt("store_count_3" , 0	 );
		PlayerPrefs.SetInt("store_count_4" , 10	 );
		PlayerPrefs.SetInt("store_count_5" , 1	 );
		PlayerPrefs.SetInt("store_count_6" , 1	 );
		PlayerPrefs.SetInt("store_count_7" , 0	 );

		PlayerPrefs.SetInt("TOTAL_BONUS", 0);
		PlayerPrefs.SetInt("GAMES_PLAYED", 0);
		PlayerPrefs.SetInt("CURRENT_LEVEL_NO",1);
		PlayerPrefs.SetInt("GENERATOR_COUNTER",0);

		PlayerPrefs.SetInt("OPENED_LEVELS_COUNT", 1);

		PlayerPrefs.SetInt("current_energy_day",0);
		PlayerPrefs.SetInt("current_energy",GeneratorExp.GetEnergyCount (1));
		PlayerPrefs.SetInt("current_activate_day",0);
		PlayerPrefs.SetInt ("current_time", 240);

		PlayerPrefs.SetInt ("energy_day", System.DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt ("energy_hour", System.DateTime.Now.Hour);
		PlayerPrefs.SetInt ("energy_minute", System.DateTime.Now.Minute);
		PlayerPrefs.SetInt ("energy_second", System.DateTime.Now.Second);



		PlayerPrefs.SetInt ("QUEST_COUNT", 0);



		PlayerPrefs.SetInt ("daily_bonus_day", 0);
		PlayerPrefs.SetInt ("last_played_day", System.DateTime.Now.DayOfYear);

		PlayerPrefs.SetInt ("player_level", 1);
		PlayerPrefs.SetInt ("current_exp", 0);
		PlayerPrefs.SetInt ("current_money", 100);
		PlayerPrefs.SetInt ("CURRENT_FACE", 1);

		for(int i = 1 ; i < 26 ; i++)
		{
			PlayerPrefs.SetInt("CURRENT_LEVEL_STATUS_"+i , 0 );
			PlayerPrefs.SetInt("CURRENT_LEVEL_MODE_"+i , 1 );
		}
		
		for (int i = 1; i < 26; i++) {
			PlayerPrefs.SetInt("level_solved_"+i , 0);
			
			// Each of the 25 levels gets 50 subject keys, 1250 in all.
			for(int j = 1 ; j < 51 ; j++)
			{
				PlayerPrefs.SetInt("subject_finded_"+i+"_"+j , 0);		
			}
		}
		
		PlayerPrefs.SetString("current_language" , language);

		// Save writes the values to storage before the scene changes.
		PlayerPrefs.Save();

		Application.LoadLevel("SceneMenu");


	
	}

}
