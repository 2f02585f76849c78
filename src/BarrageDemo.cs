/*
 * Shows demo prefabs loaded from three Resources folders: "01.Barrages", "02.SpecialBullet" and
 * "03.BulletBuilder". One demo is alive at a time, spawned at the enemy's position. Update picks a
 * random demo every demoTime seconds while randomDemo is on. OnGUI lets the user pick a category
 * and a prefab. Both paths go through ChangeDemo. ChangeDemo destroys the previous instance, swaps
 * the bullet on the new instance's Gunner or BulletBuilder, and writes the category, prefab and
 * bullet names into the Title TextMesh.
 */
using UnityEngine;


public class BarrageDemo : MonoBehaviour {

	private enum DemoType {
		Barrages,
		Bullets,
		Builders
	}

	public bool showUI = true;
	public bool useUI = true;

	/// <summary>
	/// These are filled in Awake. The Update switch and the OnGUI switch each pick one of them by
	/// selectDemoType, whose values 0, 1 and 2 match both DemoType and demoNames.
	/// </summary>
	private Object[] normalGunner;
	private Object[] specialBullet;
	private Object[] bulletBuilders;

	public GameObject enemy;
	public GameObject title;

	public GameObject bullet;
	
	/// <summary>
	/// lastDemo is the instance that ChangeDemo destroys before spawning the next one. lastBullet
	/// is a bullet prefab carried over from one demo to the next.
	/// </summary>
	private GameObject lastDemo;
	private GameObject lastBullet;
	private Vector2 scrollPosition;

	public int selectDemoType;

	/// <summary>
	/// Because this starts true and demoTimer starts at 0, the first Update spawns a random demo at
	/// once.
	/// </summary>
	private bool randomDemo = true;
	public bool randomBullet = false;
	public bool randomCategory = false;

	/// <summary>
	/// With demoTime 5 and categoryStay 4, a randomly chosen category lasts four demos, about 20
	/// seconds.
	/// </summary>
	private int categoryStay = 4;

	private int categoryCount = 4;
	private float demoTimer;
	private float demoTime=5f;

	private string[] demoNames = new string[]{
		 "Barrages"
		,"Bullets"
		,"Builders"
	};

	void Awake()
	{
		if(title == null)
		{
			title = GameObject.Find ("Title");
		}

		if(enemy == null)
		{
			enemy = GameObject.Find ("Enemy");
		}
		
		normalGunner = Resources.LoadAll ("01.Barrages" , typeof(GameObject));
		specialBullet = Resources.LoadAll ("02.SpecialBullet",typeof(GameObject));
		bulletBuilders = Resources.LoadAll ("03.BulletBuilder" , typeof(GameObject));
	}

	void Update()
	{
		if(randomDemo)
		{
			demoTimer -= Time.deltaTime;
		
			if(demoTimer <= 0)
			{
				demoTimer = demoTime;
				// categoryCount keeps falling while randomCategory is off. If randomCategory is
				// turned on later, the category switches on the very next tick.
				categoryCount--;
				if(categoryCount <= 0 && randomCategory)
				{
					categoryCount = categoryStay;
					selectDemoType = Random.Range(0,demoNames.Length);
				}

				switch((DemoType)selectDemoType)
				{
					case DemoType.Barrages:
						RandomDemo(normalGunner);
						break;
					case DemoType.Bullets:
						RandomDemo(specialBullet);
						break;
					case DemoType.Builders:
						RandomDemo(bulletBuilders);
						break;
				}
			}
		}
	}

	void OnGUI()
	{
		// Scales the GUI to a 600-unit height in landscape or a 480-unit width in portrait. For
		// example, a 1080-pixel-high landscape screen gets a scale of 1.8.
		if(Screen.width > Screen.height)
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.height / 600.0f, Screen.height / 600.0f, 1)); 
		else
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480.0f, Screen.width / 480.0f, 1)); 
		
		if(!useUI)
			return;

		showUI = GUILayout.Toggle(showUI,(showUI)?"Hide UI":"Show UI","Button",GUILayout.Width(120));

		if(!showUI)
			return;

		GUILayout.Space(20);

		selectDemoType = GUILayout.Toolbar(selectDemoType,demoNames);

		GUILayout.BeginHorizontal();

		randomDemo = GUILayout.Toggle(randomDemo,"Ranndom Demo");

		randomCategory = GUILayout.Toggle(randomCategory,"Ranndom Category");

		// Prefabs in the Bullets category bring their own bullets, so the random-bullet toggle is
		// not drawn there.
		if(selectDemoType != 1)
			randomBullet = GUILayout.Toggle(randomBullet,"Ranndom Bullet");


		GUILayout.EndHorizontal();

		GUILayout.Space(20);
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition,GUILayout.Width(240),GUILayout.Height(250));

		switch((DemoType)selectDemoType)
		{
		case DemoType.Barrages:	
			DemoButtons(normalGunner);
			break;
		case DemoType.Bullets:
			DemoButtons(specialBullet);
			break;
		case DemoType.Builders:
			DemoButtons(bulletBuilders);
			break;
		}

		GUILayout.EndScrollView ();


		if(GUILayout.Button("Reset Demo", GUILayout.Width(200)))
		{
			// Clearing lastBullet lets later demos keep the bullet their prefab was built with.
			randomDemo = false;
			randomCategory = false;
			randomBullet = false;
			lastBullet = null;
		}

		GUILayout.Space(50);

		GUI.contentColor = Color.yellow;

		if(GUILayout.Button("Demo Stage Play", GUILayout.Width(200),GUILayout.Height(70)))
		{
			Application.LoadLevel("GameScene");
		}

		GUILayout.Space(20);

		GUI.contentColor = Color.white;

		// This changes the shared skin's label style in place on every frame, so it affects every
		// label drawn with this skin.
		var style = GUI.skin.GetStyle ("label");
		style.fontSize = 16;
		style.alignment = TextAnchor.UpperLeft;

		GUILayout.Label("Mouse Move Ship");

	}

	void DemoButtons(Object[] demos)
	{
			
		foreach(Object o in demos)
		{
			if(GUILayout.Button(o.name))
			{
				randomDemo = false;
				randomCategory = false;
				if(selectDemoType == 1)
					randomBullet = false;

				ChangeDemo(o);
			}
		}
	}

	void RandomDemo(Object[] demos)
	{
	    int r = Random.Range(0,demos.Length);
		ChangeDemo(demos[r]);
	}

	GameObject RandomBullet()
	{
		// With 10 bullet prefabs, r falls in 0..7, so the last two entries are never picked. The
		// picked prefab must have a Gunner.
		int r = Random.Range(0,specialBullet.Length-2);
		Gunner g = (specialBullet[r] as GameObject).GetComponent<Gunner>();
		return g.bullet;
	}

	void ChangeDemo(Object demo)
	{
		if(lastDemo)
			Destroy (lastDemo);

		GameObject o = GameObject.Instantiate(demo,enemy.transform.position,Quaternion.identity) as GameObject;
		lastDemo = o;

		string bulletInfo = string.Empty;

		switch((DemoType)selectDemoType)
		{
		case DemoType.Barrages:

			// Each gunner chooses its bullet as follows. A random pick first refreshes lastBullet.
			// lastBullet is applied only when the bullet field is empty. A set bullet field
			// overrides both. bulletInfo ends up naming the last gunner's bullet.
			Gunner[] gunners = lastDemo.GetComponents<Gunner>();
			foreach(Gunner g in gunners)
			{
				if(randomBullet)
				{
					lastBullet = RandomBullet ();
				}

				if(lastBullet != null && bullet == null)
				{
					g.bullet = lastBullet;
					bulletInfo = "\nwith " + g.bullet.name;
				}

				if(bullet)
				{
					g.bullet = bullet;
					bulletInfo = "\nwith " + bullet.name;
				}
				

				g.Connect(enemy);
			}
			break;
		case DemoType.Bullets:
			Gunner gg = lastDemo.GetComponent<Gunner>();
			if(gg)
			{
				gg.Connect(enemy);
				// Remembers this prefab's bullet so that later Barrages or Builders demos reuse
				// it.
				lastBullet = gg.bullet;
			}
			break;
		case DemoType.Builders:
			BulletBuilder bb = lastDemo.GetComponent<BulletBuilder>();
			if(bb)
			{
				if(randomBullet)
				{
					lastBullet = RandomBullet ();
				}

				if(lastBullet)
				{
					bb.bullet = lastBullet;
					bulletInfo = "\nwith " + bb.bullet.name;
				}
			}
			break;
		}

		if(title)
		{
			TextMesh text = title.GetComponent<TextMesh>();
			if(text)
			{	
				text.text = demoNames[(int)selectDemoType] + "\n" + demo.name + bulletInfo;
			}
		}
	}



	
}
