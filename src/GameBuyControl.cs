/*
 * Listens to the game UI manager's state event while enabled. On entering the buy state it
 * disables the top-menu options, then opens the drink purchase when the manager's state value is 0
 * and the battery purchase otherwise.
 */
using UnityEngine;

public class GameBuyControl : MonoBehaviour {

	int state;

	private  void EnterState(GameInUIManager.State state)
	{
		switch(state)
		{
			case GameInUIManager.State.GameBuyState:
			{
				this.state = GameInUIManager.Instance.state;
				UITopMenu.Instance.SetEnableOptions(false);
				if(this.state == 0)
				{
					UITopMenu.Instance.ClickGameInBuyDrink();
				}
				else
				{
					UITopMenu.Instance.ClickGameInBuyBattery();
				}
			}
			break;
		}
	}


	void OnEnable ()
	{
		if(SingletonUnity<GameInUIManager>.HasInstance)
		{				
			GameInUIManager.Instance.mAction += EnterState;
		}
	}
	
	void OnDisable ()
	{				
		if(SingletonUnity<GameInUIManager>.HasInstance)
		{				
			GameInUIManager.Instance.mAction -= EnterState;
		}
	}
	

	void Update () {
	
	}
}
