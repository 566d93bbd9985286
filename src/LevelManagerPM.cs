/*
 * Runs the practice fight. It finds the Player object, spawns the opponent from a Resources
 * prefab, and turns move calls into two animation messages: an attack for the player and a hit
 * reaction for the opponent. The two idle flags are the state shared with the animation
 * controllers. SetOpponentState clears both after each exchange, and each controller sets its own
 * flag back to true when its reset timer fires. A timer started in Start runs once a second and
 * plays a scripted exchange whenever both flags are true. The move methods are gated only by the
 * two attacking-mode flags.
 */
using UnityEngine;

public class LevelManagerPM : MonoBehaviour 
{

	/// <summary>
	/// Found by name in Start. If no object is named Player, Find returns null, and every later
	/// SendMessage on this field throws.
	/// </summary>
	GameObject player;
	/// <summary>
	/// Spawned at runtime by CreateOpponent rather than looked up in the scene.
	/// </summary>
	GameObject opponent;
	
	/// <summary>
	/// A move method acts only when the player flag is true and the opponent flag is false. Nothing
	/// in this class changes either flag, so with these defaults every move is allowed.
	/// </summary>
	public bool isAttackingMode_Opponent;
	public bool isAttackingMode_Player = true;

	/// <summary>
	/// Set true by the player and opponent animation controllers when their reset timers fire, and
	/// set false by SetOpponentState. OpponentMakeDecisions needs both to be true.
	/// </summary>
	public bool isPlayerIdle;
	public bool isOpponentIdle;

	void Start () 
	{
		player = GameObject.Find("Player");
		CreateOpponent();

		// The string must match the method name exactly. The first check runs one second after
		// Start and then every second. Invoke timers follow scaled time, so no checks fire while
		// Time.timeScale is 0.
		InvokeRepeating("OpponentMakeDecisions",1.0f,1.0f);
	}

	void OpponentMakeDecisions()
	{
		// Both flags start false and are only set true by the animation controllers' reset
		// callbacks, so nothing happens here until the player has made a first attack. Each
		// exchange clears them, so the next one waits until both clips have finished.
		if(isOpponentIdle && isPlayerIdle)
		{
			// The integer becomes the animator's state parameter in the receiving controller.
			// DontRequireReceiver means a missing handler is silently skipped.
			player.SendMessage("PlayAttackingModeAnimations",20,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",7,SendMessageOptions.DontRequireReceiver);
			// Clearing both flags here is what stops the next tick from replaying the exchange
			// before both reset timers have fired.
			SetOpponentState();
		}

	}

	void CreateOpponent()
	{
		// Resources.Load returns a plain Object, hence the as cast. If the path is wrong, Load
		// returns null and Instantiate throws.
		opponent = Instantiate(Resources.Load("Prefabs/Opponent/OpponentBoxer_PracticeMode_1")) as GameObject;
		// The spawned opponent is scaled to half size on every axis.
		opponent.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
	}

	public void DownCutLeft()
	{
		// Every move method follows this pattern. Only the integer sent to the player changes, and
		// the opponent always receives 10.
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",1,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}


	}

	public void DownCutRight()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",2,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	public void KneeKickLeft()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",3,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	public void KneeKickRight()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",4,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}
	
	public void BellyHit()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",5,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	public void FacePunchLeft()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",6,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	public void FacePunchRight()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",7,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	public void Ribs()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",8,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	public void ComboPunch()
	{
		if(isAttackingMode_Player && !isAttackingMode_Opponent)
		{
			player.SendMessage("PlayAttackingModeAnimations",12,SendMessageOptions.DontRequireReceiver);
			opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
			SetOpponentState();
		}
	}

	void SetPlayerState()
	{

	}

	/// <summary>
	/// Clears both idle flags, not only the opponent's. Each flag comes back only through its
	/// animation controller's reset callback.
	/// </summary>
	void SetOpponentState()
	{
		isOpponentIdle = false;
		isPlayerIdle = false;
	}
}
