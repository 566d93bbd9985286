/*
 * Spawns the chosen opponent next to the tagged player and runs the opponent's attack loop. The
 * opponent attacks only while it is idle; each attack sends a random code from a fixed table and
 * clears the idle flag. ResetOpponentToIdlePosition sets the flag again and tries again 1.2
 * seconds later. The public button methods pass each attack request to the player by SendMessage.
 */
using UnityEngine;

public class PlayerOpponentOffensiveDefensiveManager : MonoBehaviour {

	private GameObject player;
	private GameObject opponent;
	
	private bool isPlayer_Offensive=false;
	private bool isOpponent_Offensive =true;
	private bool isOpponent_Idle = true;
	
	
	/// <summary>
	/// Ten animation codes the opponent picks from at random.
	/// </summary>
	private int[] array_OpponentOffensive = new int[10]{0,1,5,8,10,15,12,19,21,22};
	
	// Use this for initialization
	void Start () {
		
		player = GameObject.FindGameObjectWithTag("Player");
		
		// A missing SelectedOpponentNumber key reads as 0, which gives "OpponentBoxer_0".
		opponent = Instantiate(Resources.Load("Prefabs/Opponent/OpponentBoxer_" + PlayerPrefs.GetInt("SelectedOpponentNumber"))) as GameObject;
		
		// Places the opponent 0.12 units along z from the player at half scale.
		opponent.transform.position = new Vector3(player.transform.position.x,player.transform.position.y, player.transform.position.z + 0.12f);
		
		opponent.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		
		OpponentMakeDecisions();
		
		
		
		
		
	}
	
	public void OpponentMakeDecisions()
	{
		if (isOpponent_Idle && isOpponent_Offensive) 
		{
			 OpponentNextMoveManager();
		}
	}
	
	void PlayerNextMoveManager()
	{
	}
	
	 void OpponentNextMoveManager()
	{
		
		// Int bounds give 1 to 10. For example, a 7 reads index 6, which sends code 12.
		int opponentNextMove =  Random.Range(1,11);
		
		isOpponent_Idle = false;
		
		Debug.Log ("array_OpponentOffensive value : "+ array_OpponentOffensive[opponentNextMove-1]);
		
		opponent.SendMessage ("PlayAttackingModeAnimations",array_OpponentOffensive[opponentNextMove-1]);
	}
	
	void ResetOpponentToIdlePosition()
	{
	
		
		isOpponent_Idle = true;
		
		// The retry goes back through the idle and offensive check.
		Invoke ("OpponentMakeDecisions",1.2f);
	}
	
	public void DownCutLeft()
	{
		// These calls pass no options to SendMessage, so the player must have a receiving method.
		player.SendMessage ("DownCutLeftButtonPressed");
	}
	
	
	public void DownCutRight()
	{
		player.SendMessage ("DownCutRightButtonPressed");
	}
	
	
	public void KneeKickLeft()
	{
		player.SendMessage ("KneeKickLeftButtonPressed");
	}
	
	public void KneeKickRight()
	{
		player.SendMessage ("KneeKickRightButtonPressed");
	}
	
	
	public void BellyHit()
	{
		player.SendMessage ("BellyHitButtonPressed");
	}
	
	
	public void FacePunchLeft()
	{
		player.SendMessage ("FacePunchLeftButtonPressed");
	}
	
	
	public void FacePunchRight()
	{
		player.SendMessage ("FacePunchRightButtonPressed");
	}
	
	public void Ribs()
	{
		player.SendMessage ("RibsButtonPressed");
	}
	
	public void ComboPunch()
	{
		player.SendMessage ("ComboPunchButtonPressed");
	}

}
