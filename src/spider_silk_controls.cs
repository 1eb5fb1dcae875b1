/*
 * Stretches and shifts a silk sprite each frame to follow how far the spider has moved vertically
 * from its start, hurts the hero on contact, and takes damage through messages. Start caches the
 * starting positions, scale, collider and scene lookups that Update and the handlers read. Once
 * the spider's controls report death, the collider is switched off once and the silk stops
 * updating.
 */
using UnityEngine;

[System.Serializable]
public class spider_silk_controls : MonoBehaviour
{ 
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	public Transform spider;
	[HideInInspector]
	public spider_controls spiderControls;
	[HideInInspector]
	public Transform silk;
	
	[HideInInspector]
	public float startingSpiderYPos;
	[HideInInspector]
	public float spiderYDelta;
	[HideInInspector]
	public float startingSilkScale;
	[HideInInspector]
	public float startingSilkYPos;
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float scalingProportions;
	[HideInInspector]
	public float silkHeight;
	[HideInInspector]
	public float silkGrowth;
	[HideInInspector]
	public float silkYOffset;
	
	[HideInInspector]
	public BoxCollider2D coll;
	[HideInInspector]
	public int health;
	[HideInInspector]
	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	[HideInInspector]
	public bool enemyDied;
	[HideInInspector]
	public bool collisionDetected;
	[HideInInspector]
	public float collisionDelayTimer;
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public GameSetup gameSetupControls;
	[HideInInspector]
	public bool spiderDied;

	[HideInInspector]
	public Transform heroTransform;
	[HideInInspector]
	public GameObject heroObj;
	
	[HideInInspector]
	public bool deactivated;
	
	[HideInInspector]
	private int[] msgParameters = new int[2];
	
	public void Start ()
	{
		spriteRenderer = renderer as SpriteRenderer;
		silk = GetComponent(typeof(Transform)) as Transform;
		
		startingSpiderYPos = spider.localPosition.y;
		spiderYDelta = 0.0f;
		startingSilkScale = silk.localScale.y;
		startingSilkYPos = silk.localPosition.y;
		
		half = 2.0f;
		scalingProportions = 50.0f;
		
		silkGrowth = 0.0f;
		
		coll = GetComponent(typeof(BoxCollider2D)) as BoxCollider2D;
		
		health = 500;
		
		collisionDelayTimer = 0.0f;
		damage = 30;
		
		gameSetupControls = GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup;

		spiderControls = spider.GetComponent(typeof(spider_controls)) as spider_controls;

		heroObj = GameObject.Find("hero_lucas");
		heroTransform = heroObj.GetComponent(typeof(Transform)) as Transform;
	}
	
	public void Update ()
	{
		if(!spiderDied)
		{
			if(!spiderControls.enemyDied)
			{
				spiderYDelta = Mathf.Abs(spider.localPosition.y - startingSpiderYPos);
				// Scale grows with the spider's distance from its start: a move of 0.1 with a
				// starting scale of 1 gives (0.1 * 50 + 1) / 2 = 3.
				silkHeight = ((spiderYDelta * scalingProportions) + startingSilkScale) / half;
				Vector3 silkScale = silk.localScale;
				silkScale.y = silkHeight;
				silk.localScale = silkScale;
				silkGrowth = silkHeight - startingSilkScale;
				// Moves the silk down as it lengthens, so a height of 3 places it 0.06 below its
				// starting y.
				silkYOffset = silkHeight / scalingProportions;
				Vector3 silkPosition = silk.localPosition;
				silkPosition.y = startingSilkYPos - silkYOffset;
				silk.localPosition = silkPosition;
			}
			else
			{
				if(!spiderDied)
				{
					// The collider is disabled so the silk stops touching the hero, and spiderDied
					// makes later Updates do nothing.
					coll.enabled = false;
					spiderDied = true;
				}
			}
		}
	}
	
	public void OnBecameInvisible ()
	{

		if(!deactivated)
			if(heroObj)
				if(heroTransform.position.x > silk.position.x)
				{
					coll.enabled = false;
		
					// Only this script is destroyed; the game object and sprite remain.
					Destroy(GetComponent(typeof(spider_silk_controls)));	
					deactivated = true;
				}
	}
	
	public void OnCollisionEnter2D (Collision2D coll)
	{
		if(this.gameObject.activeSelf)
		{
			if(coll.gameObject.CompareTag("hero"))
			{
				collisionDetected = true;
				// Damage is sent only while the timer is still zero, and nothing here resets the
				// timer after it advances.
				if(collisionDelayTimer == 0.0f && !gameSetupControls.GM_HeroDied)
					coll.gameObject.SendMessage("ApplyDamage", damage);
			}
				
			if(collisionDetected)
				collisionDelayTimer +=  Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Index 0 holds the damage amount and index 1 the side, where 1 means left. Hits are ignored
	/// while the sprite is off screen. At 30 per hit, 500 health first falls to zero or below on
	/// the 17th hit, at -10.
	/// </summary>
	public void ApplyDamage (int[] msgParameters)
	{
		if(this.spriteRenderer.isVisible)
		{
			if(msgParameters[1] == 1)
				enemyShotLeft = true;
			else
				enemyShotRight = true;

			health -= msgParameters[0];
			
			if(health <= 0)
				enemyDied = true;
		}
	}
}
