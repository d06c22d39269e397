/*
 * Shows PanelMoney.money on a second text mesh by polling it every 0.1 s and redrawing only when
 * the value changed; the starting value of -999999 makes the first poll draw in practice.
 */
using UnityEngine;

public class PanelMoneyShow : MonoBehaviour
{
	public tk2dTextMesh text;
	private int money = -999999;
	
	void Start()
	{
		InvokeRepeating("Refresh", 0.1f, 0.1f);
	}
	
	public void Refresh()
	{
		if(money != PanelMoney.money){
			money = PanelMoney.money;
			if (text != null) {
			text.text = PanelMoney.Format(PanelMoney.money);
			text.Commit();
			
			if (PanelMoney.money > 99999999)
				text.scale = new Vector3(0.8f, 0.8f, 1f);
			else if (PanelMoney.money > 9999999)
				text.scale = new Vector3(0.9f, 0.9f, 1f);
			else
				text.scale = new Vector3(1,1,1);
		}
		}
	}
}
