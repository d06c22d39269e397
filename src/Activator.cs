using UnityEngine;

public class Activator : MonoBehaviour {

	public float time;

	public GameObject[] toDo;

	 void Start () {

		Invoke("Activate" , time);

	}


	void Activate()
	{
		for(int i = 0 ; i < toDo.Length ; i++ )
		{
			if(toDo[i]!=null)toDo[i].SetActive(true);
		}
	}
}
