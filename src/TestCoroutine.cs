/*
 * Start runs a coroutine that logs START, waits 0.1 seconds, then logs FINISH for each step. Step
 * 5 logs START only and then breaks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestCoroutine : MonoBehaviour {



		void Start () {	
				StartCoroutine ("Load1");
		}




		IEnumerator Load1 ()
		{
				for(int j = 0 ; j < 100 ; j++)
				{
						Log.e("START "+j);
						yield return new WaitForSeconds(0.1f);

						if(j >= 5) break;

						Log.e("FINISH" + j);
				}
		}
}
