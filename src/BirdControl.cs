/*
 * Drives the player bird: Update turns up-key presses, clicks and touches into a flap request,
 * FixedUpdate applies it as an upward impulse, and the nose tilts down over time after each flap.
 * Coins grow the body until a nest turns the carried count into score. Hazards pop the bird, which
 * pauses the game and opens the summary. GameManager moves the bird between menu, waiting and play
 * through ResetBird, FreezeBird, PauseBird and SetBirdToMenu, and the static
 * GameManager.gamePaused flag halts both update loops.
 */
using UnityEngine;
using System.Collections;

public class BirdControl : MonoBehaviour 
{
	public Transform birdTransform;
	public Transform birdFatBody;
	public Transform birdModel;
	public AudioClip audioFlap;
	public AudioClip audioPop;
	public AudioClip audioScore;
	
	private float noseDiveStartTime;
	public Animation flapAnim;

	public float jumpForce = 800f;
	private float minNoseAngle = 35f;
	private float maxNoseAngle = -65f;
		
	private float noseDiveTime = 1f; 		//how much time it takes for the bird to look fully down
	private float noseDiveTimeOffet = .35f;  //the main animation starts with looking down so set an offset so that doesnt happen
		
	private float startingScale = 1;  //default
	private float maxScale = 3;
	private float scaleUpRate = 7;  //the number of coins to max size
	private float scaleIncrement;
	private int currentCoinCount;
	
	private int coinsToMax = 5;
	private bool isBirdAlive = true;
	
	private Rigidbody2D rigidbody2d;
	private bool doFlap;

	private Vector3 startPosition;

	void Awake() 
	{
		rigidbody2d = GetComponent<Rigidbody2D>();
		startPosition = rigidbody2d.transform.position;
		// With the defaults (3 - 1) / 7 ≈ 0.286, so each coin adds that much body scale and seven
		// coins reach maxScale 3.
		scaleIncrement = (maxScale - startingScale)/scaleUpRate;		
	}
	
	public void PauseBird(bool pause)
	{		
		if(pause)
		{
			rigidbody2d.Sleep();
			flapAnim.Stop();
		}
		else
		{
			rigidbody2d.WakeUp();
			flapAnim.Play();
		}
	}
	
	public void SetBirdToMenu(Vector3 position)
	{
		birdTransform.gameObject.SetActive(true);
		transform.position = position;
		
		//reset bird
		SetBirdScale(startingScale);
		
		birdTransform.eulerAngles = new Vector3(0,0,0);
		flapAnim.Stop();
		rigidbody2d.isKinematic = true;
	}
	
	/// <summary>
	/// ResetBird leaves the bird frozen; GameManager unfreezes it only when the start tap arrives.
	/// </summary>
	public void FreezeBird(bool freeze)
	{
		if(freeze)
		{
			rigidbody2d.Sleep();
			rigidbody2d.isKinematic = true;
		}
		else
		{
			rigidbody2d.isKinematic = false;
			rigidbody2d.WakeUp();
		}
	}
	
	public void ResetBird()
	{
		ScoreManager.ResetScore();
		currentCoinCount = 0;
	
		birdTransform.gameObject.SetActive(true);
		isBirdAlive = true;
		rigidbody2d.transform.position = startPosition;
		transform.position = startPosition;
		// Backdating by the 0.35 s offset starts the tilt partway in: LerpAngle(35, -65, 0.35)
		// gives 35 - 100 × 0.35 = 0, so the bird starts level.
		noseDiveStartTime = Time.time - noseDiveTimeOffet;
		ResetSize();
		UpdateBirdAngle();
		FreezeBird(true);
	}
	
	private void FixedUpdate()
	{
		if(GameManager.gamePaused)
		{
			return;
		}
		
		if(doFlap)
		{
			doFlap = false;			
			
			// Zeroing vertical speed first gives every flap the same lift, whether the bird was
			// falling or still rising.
			Vector2 v = rigidbody2d.velocity;
			v.y = 0;
			rigidbody2d.velocity = v;						
			rigidbody2d.AddForce(new Vector2(0, jumpForce));
		}
	}
	
	void Update() 
	{
		if(GameManager.gamePaused)
		{
			return;
		}
	
		UpdateBirdAngle();		
		
		//test up force
		if (Input.GetKeyDown("up")) {
        	DoFlap();
    	}

		if(Input.GetMouseButtonDown(0)) 
		{			
			if(PositionOkToFlap(Input.mousePosition))
			{
				DoFlap();
			}
		}
		
		//detect click or tap and finger not over ui
		for(int i = 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{					
					if(PositionOkToFlap(Input.GetTouch(i).position))
					{		
						DoFlap();
						// Several new touches in one frame still give at most one touch flap.
						break;
					}					
			}
		}		
	}
	
	private bool PositionOkToFlap(Vector3 pos)
	{
		Ray ray= Camera.main.ScreenPointToRay(pos);

      	RaycastHit hit;

      	// The mask 1 << 15 limits the 3D ray to layer 15 within 100 units; any hit there vetoes
      	// the flap.
      	if(!Physics.Raycast(ray, out hit, 100.0f, 1<<15))
		{
			return true;
		}
		
		return false;
	}
	
	void UpdateBirdAngle()
	{
		float angleTime = Time.time - noseDiveStartTime;
		float t = angleTime/noseDiveTime;
		// LerpAngle clamps t to 0..1, so the nose turns from 35° to -65° over one second after the
		// last flap and then holds.
		float angle = Mathf.LerpAngle(minNoseAngle, maxNoseAngle, t);

		birdTransform.eulerAngles = new Vector3(0,0,angle);
	}
	
	public void DoFlap()
	{
		noseDiveStartTime = Time.time;
		doFlap = true;
		audio.PlayOneShot(audioFlap);
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		switch(coll.gameObject.layer)
		{
			case 8:
			case 11:
				BirdPopped();
				break;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{		
		switch(other.gameObject.layer)
		{
			case 10: //coin
				    Coin coin = other.gameObject.GetComponent<Coin>();
					CollectCoin(coin);
				 break;
				
			case 13: //nest
					Nest nest = other.gameObject.GetComponent<Nest>();	
					ReachedNest(nest);
				 break;
			
			case 16: //mine
				 	Mine mine = other.gameObject.GetComponent<Mine>();	
					HitMine(mine);
				 break;
			
			case 8:
			case 11:
				 BirdPopped();
				 break;
		}		
	}
	
	void HitMine(Mine m)
	{		
		ObjectManager.ReturnMine(m);
		BirdPopped();
	}
	
	void CollectCoin(Coin c)
	{
		GameObject collectedCoin = ObjectManager.GetCoinEffect();		
		if(collectedCoin)
		{
			collectedCoin.transform.position = c.transform.position;
			CoinEffect ce = collectedCoin.GetComponent<CoinEffect>();
			ce.PlayEffect();
		}
		// If ObjectManager has no effect to give, the coin is still returned and the size still
		// grows.
		ObjectManager.ReturnCoin(c);
		IncrementSize();
	}
	
	void IncrementSize()
	{				
		currentCoinCount ++;
		
		float scale = startingScale + currentCoinCount * scaleIncrement;
		SetBirdScale(scale);
	}
	
	void ResetSize()
	{
		SetBirdScale(startingScale);
		currentCoinCount = 0;
	}
	
	void SetBirdScale(float scale)
	{
		birdFatBody.localScale = new Vector3(scale,scale,scale);  //make the body bigger
		
		//scale the rest down so that they are the same size as default
		Transform[] s = birdModel.GetComponentsInChildren<Transform>();
		float smallerScale = 1/scale;
		
		for(int i = 0; i < s.Length; ++i)
		{
			if( s[i] != birdModel)
			{
				s[i].localScale = new Vector3(smallerScale, smallerScale, smallerScale);
			}
		}
	}
	
	void ReachedNest(Nest nest)
	{
		if(!nest.nestActive)
		{
			return;
		}
		nest.PlayAnim();
		nest.SetNestActive(false);
		
		// Score and the drop coroutine read the coin count before ResetSize zeroes it.
		ScoreManager.IncrementScore(currentCoinCount);
		StartCoroutine( PoopCoins(currentCoinCount, nest));
		audio.PlayOneShot(audioScore);
		ResetSize();		
	}
	
	void BirdPopped()
	{
		// The flag lets only the first of several simultaneous hits pop the bird.
		if(isBirdAlive)
		{	
			isBirdAlive = false;
			birdTransform.gameObject.SetActive(false);
			audio.PlayOneShot(audioPop);
			
			BirdExplosion be = ObjectManager.GetExposion();
			be.transform.position = transform.position;
			be.PlayEffect();			
			
			GameManager.instance.PauseGame(true);			
			// The shake lasts half the explosion; the summary, which restores the camera, waits
			// the full duration.
			CameraShake.Shake(be.GetDuration()*.5f, 0.1f);		
			StartCoroutine(ShowSummary(be.GetDuration()));
		}
	}
	
	IEnumerator ShowSummary(float delay)
	{
		yield return new WaitForSeconds(delay);
		CameraShake.RestorePosition();
		GameManager.instance.ShowSummary();
	}
	
	IEnumerator PoopCoins(int count, Nest nest)
	{		
		int i = 0;		
		while(i < count)
		{						
			CoinPoop cp = ObjectManager.GetPoop();
			if(cp)
			{
				cp.PoopCoin(transform.position, nest);
			}	
			// The wait runs even when the pool gives nothing, so 4 coins always take 0.2 s.
			yield return new WaitForSeconds(0.05f);
			i ++;
		}
	}
	
	public void PlayMenuFlapAnim()
	{
		flapAnim.Play();
	}
}
