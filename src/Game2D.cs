/*
 * Runs a simple 2D stage loop with a score, a life counter and four states, and draws an
 * immediate-mode GUI with a pause toggle and Pause, Game Over and Stage Clear windows. Static
 * helpers let other objects add score, report a death, mark the stage cleared, and test or clamp
 * positions against a shared camera box. Whenever the state changes, ChangeStateProcess sends
 * Pause to the PausableObjects it finds, so any state other than PLAY freezes them. Awake sizes
 * the main and particle cameras from the screen ratio, and Start resets score, lives and flags for
 * a new stage.
 */
using UnityEngine;

public class Game2D : MonoBehaviour
{
	private enum GameState
	{
		PLAY,
		PAUSE,
		GAMEOVER,
		CLEAR
	}

	private Game2D.GameState state;

	/// <summary>
	/// Remaining extra lives. Start sets this to 5 and a Continue after game over sets it to 4, and
	/// Die ends the game only once the count drops below zero.
	/// </summary>
	private int lifeLeft = 4;

	/// <summary>
	/// While this is true, OnGUI only applies the scaling matrix and Die never takes a life.
	/// </summary>
	public bool demoFlag = true;

	private Sprite playerSprite;

	public float screenRate = 1f;

	private static GameObject _instanceGameObject;

	public static Game2D Instance;

	private Rect windowRect = new Rect(140f, 250f, 200f, 200f);

	private Rect clearWindowRect = new Rect(140f, 250f, 200f, 150f);

	private Rect PauseRect = new Rect(10f, 10f, 50f, 50f);

	/// <summary>
	/// Shared box used by the on-screen test and by ForceInCamera; MakeCamerBounds rebuilds it from
	/// the main camera every Update.
	/// </summary>
	private static Bounds cameraBounds = default(Bounds);

	private static Camera m_Cam;

	/// <summary>
	/// Evaluated in Awake from the static camera reference, so it does not follow later
	/// camera changes.
	/// </summary>
	private static float depth;

	/// <summary>
	/// Set by StageClear, and turned into the CLEAR state by OnGUI the next time it runs in PLAY.
	/// </summary>
	private static bool stageClearFlag = false;

	private static int stageScore = 0;

	private void Awake()
	{
		Game2D.Instance = this;
		Game2D.stageClearFlag = false;
		this.state = Game2D.GameState.PLAY;
		Game2D.m_Cam = Camera.main;
		Game2D.depth = Mathf.Abs(Game2D.m_Cam.farClipPlane * 0.5f);
		Game2D.MakeCamerBounds(Camera.main);
		GameObject gameObject = GameObject.Find("Player");
		if (gameObject)
		{
			SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			if (spriteRenderer)
			{
				this.playerSprite = spriteRenderer.sprite;
			}
		}
		// The orthographic half-height scales with the screen's height-to-width ratio. A 1080x1920
		// portrait screen with screenRate 1 gives 1920/1080*5, about 8.89, and a camera named
		// ParticleCamera gets five times that, about 44.4.
		Camera.main.orthographicSize = (float)Screen.height / (float)Screen.width * this.screenRate * 5f;
		Camera[] allCameras = Camera.allCameras;
		for (int i = 0; i < allCameras.Length; i++)
		{
			Camera camera = allCameras[i];
			if (camera.name == "ParticleCamera")
			{
				camera.orthographicSize = (float)Screen.height / (float)Screen.width * this.screenRate * 5f * 5f;
			}
		}
	}

	private void Start()
	{
		Game2D.Instance = this;
		this.lifeLeft = 5;
		this.state = Game2D.GameState.PLAY;
		Game2D.stageClearFlag = false;
		Game2D.stageScore = 0;
		Game2D.MakeCamerBounds(Camera.main);
		this.ChangeStateProcess();
	}

	private void Update()
	{
		Game2D.MakeCamerBounds(Camera.main);
	}

	private void OnGUI()
	{
		// Scales the GUI so a virtual layout fits the screen. In landscape the scale is height/600
		// and the layout shifts right by half the width minus half the height, so 1920x1080 gives
		// scale 1.8 and a shift of 420; in portrait the scale is width/480.
		if (Screen.width > Screen.height)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.right * ((float)Screen.width * 0.5f - (float)Screen.height * 0.5f), Quaternion.identity, new Vector3((float)Screen.height / 600f, (float)Screen.height / 600f, 1f));
		}
		else
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 480f, (float)Screen.width / 480f, 1f));
		}
		if (this.demoFlag)
		{
			return;
		}
		GUIStyle style = GUI.skin.GetStyle("label");
		style.fontSize = 30;
		style.alignment = TextAnchor.UpperRight;
		GUI.Label(new Rect(140f, 5f, 200f, 40f), Game2D.stageScore.ToString(), style);
		if (this.playerSprite && !this.demoFlag)
		{
			Texture texture = this.playerSprite.texture;
			Rect textureRect = this.playerSprite.textureRect;
			Rect texCoords = new Rect(textureRect.x / (float)texture.width, textureRect.y / (float)texture.height, textureRect.width / (float)texture.width, textureRect.height / (float)texture.height);
			// Draws one icon per remaining life, right to left from x 460 in 20-unit steps, each
			// 15 units wide with a height that keeps the sprite's aspect.
			for (int i = 0; i < this.lifeLeft; i++)
			{
				int x = 460 - i * 20;
				int y = 20;
				GUI.DrawTextureWithTexCoords(new Rect((float)x, (float)y, 15f, 15f * textureRect.height / textureRect.width), texture, texCoords);
			}
		}
		Game2D.GameState gameState = this.state;
		// The toggle is only offered in PLAY or PAUSE and its result picks between those two
		// states, so GAMEOVER and CLEAR cannot be left through it.
		bool flag = (this.state != Game2D.GameState.PLAY);
		if (this.state == Game2D.GameState.PLAY || this.state == Game2D.GameState.PAUSE)
		{
			flag = GUI.Toggle(this.PauseRect, flag, (!flag) ? "Pause" : "Play", "Button");
			this.state = ((!flag) ? Game2D.GameState.PLAY : Game2D.GameState.PAUSE);
		}
		if (this.state == Game2D.GameState.PLAY && Game2D.stageClearFlag)
		{
			this.state = Game2D.GameState.CLEAR;
		}
		switch (this.state)
		{
		case Game2D.GameState.PLAY:
			break;
		case Game2D.GameState.PAUSE:
			this.windowRect = GUILayout.Window(2, this.windowRect, new GUI.WindowFunction(this.ContinueWindow), "Pause", new GUILayoutOption[0]);
			break;
		case Game2D.GameState.GAMEOVER:
			this.windowRect = GUILayout.Window(1, this.windowRect, new GUI.WindowFunction(this.ContinueWindow), "Game Over", new GUILayoutOption[0]);
			break;
		case Game2D.GameState.CLEAR:
			this.windowRect = GUILayout.Window(0, this.clearWindowRect, new GUI.WindowFunction(this.PauseWindow), "Stage Clear", new GUILayoutOption[0]);
			break;
		}
		// Checked again after the windows because Continue can set PLAY during this pass.
		if (this.state == Game2D.GameState.PLAY && Game2D.stageClearFlag)
		{
			this.state = Game2D.GameState.CLEAR;
		}
		// Comparing with the state captured at the start means Pause is broadcast only when this
		// pass changed the state, not every frame.
		if (gameState != this.state)
		{
			this.ChangeStateProcess();
		}
	}

	private void ContinueWindow(int windowID)
	{
		bool flag = GUILayout.Button("Continue", new GUILayoutOption[]
		{
			GUILayout.Height(50f)
		});
		if (flag)
		{
			// Continuing after game over starts again with score 0 and four lives; from PAUSE it
			// only resumes.
			if (this.state == Game2D.GameState.GAMEOVER)
			{
				Game2D.stageScore = 0;
				this.lifeLeft = 4;
			}
			this.state = Game2D.GameState.PLAY;
			this.ChangeStateProcess();
		}
		GUILayout.Space(20f);
		// Restart and Main Menu are added beneath the Continue button.
		this.PauseWindow(windowID);
	}

	private void PauseWindow(int windowID)
	{
		bool flag = GUILayout.Button("Restart", new GUILayoutOption[]
		{
			GUILayout.Height(50f)
		});
		if (flag)
		{
			// Restart reloads the current scene by its build index, and Main Menu loads the scene
			// named DemoUI.
			Application.LoadLevel(Application.loadedLevel);
		}
		GUILayout.Space(20f);
		bool flag2 = GUILayout.Button("Main Menu", new GUILayoutOption[]
		{
			GUILayout.Height(50f)
		});
		if (flag2)
		{
			Application.LoadLevel("DemoUI");
		}
	}

	private void ChangeStateProcess()
	{
		PausableObject[] array = UnityEngine.Object.FindObjectsOfType(typeof(PausableObject)) as PausableObject[];
		PausableObject[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			PausableObject pausableObject = array2[i];
			// Every PausableObject found is paused for any state other than PLAY, including CLEAR
			// and GAMEOVER; FindObjectsOfType only returns active objects.
			pausableObject.SendMessage("Pause", this.state != Game2D.GameState.PLAY);
		}
	}

	private static void MakeCamerBounds(Camera cam)
	{
		// The box centre sits midway between the clip planes along z, and the box spans
		// aspect*orthographicSize by orthographicSize. With near 0.3, far 1000, size 5 and aspect
		// 1.6, the extents are (8, 5, 500.15).
		float d = (cam.nearClipPlane + cam.farClipPlane) * 0.5f;
		Vector3 center = cam.transform.position;
		center.z += d;
		Vector3 extents = new Vector3(cam.aspect * cam.orthographicSize, cam.orthographicSize, d);
		Game2D.cameraBounds.center = center;
		Game2D.cameraBounds.extents = extents;
	}

	public static bool CheckSpriteOnScreen(GameObject obj)
	{
		// Overwrites the shared box with a fixed area spanning x -17..17, y -6..44 and z -1..1
		// before testing. Until the next MakeCamerBounds call, any other reader sees this box.
		Game2D.cameraBounds.center = new Vector3(0f, 19f, 0f);
		Game2D.cameraBounds.extents = new Vector3(17f, 25f, 1f);
		return obj.GetComponent<Renderer>().bounds.Intersects(Game2D.cameraBounds);
	}

	public static void ForceInCamera(GameObject obj)
	{
		// Each axis is clamped one edge at a time, so when the object is wider or taller than the
		// view, the later right or top correction wins. Translate here moves the object in its own
		// local space.
		Game2D.MakeCamerBounds(Camera.main);
		Vector3 center = Game2D.cameraBounds.center;
		if (center.x - Game2D.cameraBounds.extents.x > obj.GetComponent<Renderer>().bounds.center.x - obj.GetComponent<Renderer>().bounds.extents.x)
		{
			obj.transform.Translate(Game2D.cameraBounds.center.x - Game2D.cameraBounds.extents.x - (obj.GetComponent<Renderer>().bounds.center.x - obj.GetComponent<Renderer>().bounds.extents.x), 0f, 0f);
		}
		Vector3 center2 = Game2D.cameraBounds.center;
		if (center2.x + Game2D.cameraBounds.extents.x < obj.GetComponent<Renderer>().bounds.center.x + obj.GetComponent<Renderer>().bounds.extents.x)
		{
			obj.transform.Translate(Game2D.cameraBounds.center.x + Game2D.cameraBounds.extents.x - (obj.GetComponent<Renderer>().bounds.center.x + obj.GetComponent<Renderer>().bounds.extents.x), 0f, 0f);
		}
		Vector3 center3 = Game2D.cameraBounds.center;
		if (center3.y - Game2D.cameraBounds.extents.y > obj.GetComponent<Renderer>().bounds.center.y - obj.GetComponent<Renderer>().bounds.extents.y)
		{
			obj.transform.Translate(0f, Game2D.cameraBounds.center.y - Game2D.cameraBounds.extents.y - (obj.GetComponent<Renderer>().bounds.center.y - obj.GetComponent<Renderer>().bounds.extents.y), 0f);
		}
		Vector3 center4 = Game2D.cameraBounds.center;
		if (center4.y + Game2D.cameraBounds.extents.y < obj.GetComponent<Renderer>().bounds.center.y + obj.GetComponent<Renderer>().bounds.extents.y)
		{
			obj.transform.Translate(0f, Game2D.cameraBounds.center.y + Game2D.cameraBounds.extents.y - (obj.GetComponent<Renderer>().bounds.center.y + obj.GetComponent<Renderer>().bounds.extents.y), 0f);
		}
	}

	public static void StageClear()
	{
		// Bullets are destroyed at once, and the flag moves the game to CLEAR on the next GUI pass
		// in PLAY.
		Game2D.stageClearFlag = true;
		BulletComponent[] array = UnityEngine.Object.FindObjectsOfType(typeof(BulletComponent)) as BulletComponent[];
		BulletComponent[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			BulletComponent bulletComponent = array2[i];
			UnityEngine.Object.Destroy(bulletComponent.gameObject);
		}
	}

	public static void GameOver()
	{
	}

	/// <summary>
	/// Returns false only when the death ends the game. With 5 lives, the sixth death takes
	/// lifeLeft to -1, switches to GAMEOVER and pauses all PausableObjects; demo mode always
	/// returns true.
	/// </summary>
	public static bool Die()
	{
		if (!Game2D.Instance.demoFlag)
		{
			Game2D.Instance.lifeLeft--;
			if (Game2D.Instance.lifeLeft < 0)
			{
				Game2D.Instance.state = Game2D.GameState.GAMEOVER;
				Game2D.Instance.ChangeStateProcess();
				return false;
			}
		}
		return true;
	}

	public static void AddScore(int score)
	{
		// The score is static and is cleared by Start and by a Continue after game over.
		Game2D.stageScore += score;
	}
}
