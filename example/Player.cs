// The start: a short console program that does the Unity player's part. It builds one scene in code from
// its arguments, STAGE PLAYER_IDS EXAMPLE_IDS SPARES (e.g. 2 1,2,3,4 1,2 1), runs frames and takes
// commands from standard input, one a line: wait SECONDS, show, tap ID, sing ID RX RY, log TEXT,
// click LABEL, recommend.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static host of one scene: Build sets Shape and Tweener, which Tap, Sing and Show read
/// afterwards, so none of those may run before Build.
/// </summary>
public static class Player
{
	public static Transform Shape;
	public static UISpriteTweener Tweener;

	/// <summary>
	/// Returns 2 when there are not exactly four arguments and 0 once standard input ends; a number
	/// that does not parse, in an argument or a command, throws out of Main.
	/// </summary>
	public static int Main(string[] args)
	{
		if(args.Length != 4)
		{
			Console.WriteLine("usage: STAGE PLAYER_IDS EXAMPLE_IDS SPARES, e.g. 2 1,2,3,4 1,2 1");
			return 2;
		}
		Build(int.Parse(args[0]), Ids(args[1]), Ids(args[2]), int.Parse(args[3]));
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// Splits into at most two parts, so log and click keep the spaces in their text: "sing
			// 3 1 0" gives the command sing and the rest "3 1 0".
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			switch(words[0])
			{
				// Invariant culture, so "0.5" reads as half a second whatever the machine's
				// locale.
				case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "show": Show(); break;
				case "tap": Tap(rest); break;
				case "sing":
					// Needs at least three integers, ID RX RY: "3 1 0" gives ID 3, RotaX 1 and
					// RotaY 0; with fewer than three, the indexing throws.
					int[] sign = rest.Split(' ').Select(int.Parse).ToArray();
					Sing(new SingAttribute { ID = sign[0], RotaX = sign[1], RotaY = sign[2] });
					break;
				case "log": GUIDebuger.Log(rest); Engine.Frame(); break;
				// Engine.Click only stores the text; the frame run here lets a GUI.Button with
				// that text return true in its OnGUI, and the same frame clears the click
				// afterwards.
				case "click": Engine.Click(rest); Engine.Frame(); break;
				case "recommend":
					foreach(var app in BusLocalRecommendData.Instance.DataList)
						Console.WriteLine(app.APPKey + " " + app.GooglePlayURL + " " + app.AppStoreURL + " " + app.AppStoreArURL);
					break;
				// A blank or all-space line trims to an empty command and is skipped.
				case "": break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		return 0;
	}

	static int[] Ids(string list)
	{
		// Empty entries are dropped, so "1,,2," gives 1 and 2.
		return list.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
	}

	/// <summary>
	/// The scene as the editor would hold it, then its first frame.
	/// </summary>
	public static void Build(int stage, int[] playerIds, int[] exampleIds, int spares)
	{
		// Made before UI Root, which also carries a Camera; Camera.main takes the first active
		// Camera in creation order, so it finds this one.
		new GameObject("Main Camera", typeof(Camera)).transform.position = new Vector3(0f, 0f, -10f);
		GameObject ui = new GameObject("UI Root", typeof(Camera), typeof(UICamera));
		GameObject tips = Child("Tips", ui, true);
		tips.transform.position = new Vector3(8f, 4f, 0f);
		new GameObject("AddCube", typeof(AddCubeButton)).transform.position = new Vector3(-8f, 4f, 0f);

		GameObject game = new GameObject("Stage");
		StageAttribute attribute = game.AddComponent<StageAttribute>();
		attribute.StageId = stage;
		// AddComponent sends Awake at once, so StageManage's Awake resets the wrong count and
		// completion and reads the tip count right here.
		game.AddComponent<StageManage>().Stage = attribute;
		StageManage.AddCubeCount = spares;
		// Its Start fills the ID lists only on the first frame at the end of Build, by which time
		// the cubes and ChongHe's two transforms exist.
		game.AddComponent<CubeManege>();
		GameObject clickEffect = new GameObject("ClickEffect");
		GameObject xuXianKuang = new GameObject("XuXianKuang");
		GameObject addTipsEffect = Child("AddTipsEffect", new GameObject("TipsEffect"), true);
		Shape = new GameObject("MyCubes").transform;
		foreach(int id in playerIds)
		{
			// The name is the ID, which CubeManege parses back; cube 3 sits at (3, 0, 0).
			GameObject cube = Child(id.ToString(), Shape.gameObject, true);
			cube.transform.position = new Vector3(id, 0f, 0f);
			CubeID cubeID = cube.AddComponent<CubeID>();
			// Starts hidden; Show prints a sign's rotation only while it is active.
			cubeID.SingObj = Child("SingObj", cube, false);
			cubeID.IceMaterial = Child("IceMaterial", cube, true);
			cubeID.ClickEffect = clickEffect;
			cubeID.XuXianKuang = xuXianKuang;
			cubeID.AddTipsEffect = addTipsEffect;
		}
		Transform exampleShape = new GameObject("ExampleCubes").transform;
		exampleShape.position = new Vector3(0f, 3f, 0f);
		foreach(int id in exampleIds) Child(id.ToString(), exampleShape.gameObject, true);
		ChongHe chongHe = game.AddComponent<ChongHe>();
		chongHe.myTransfrom = Shape;
		chongHe.exampleCubeobj = exampleShape;

		game.AddComponent<TipsCube>().LightCubeCamera = Child("LightCubeCamera", game, false);
		UiEffect uiEffect = game.AddComponent<UiEffect>();
		uiEffect.ButtonLight = Child("ButtonLight", tips, false);
		uiEffect.TipsBlur = Child("TipsBlur", game, false);
		game.AddComponent<UIContrcl>();
		SoudsContrl sounds = game.AddComponent<SoudsContrl>();
		sounds.cubeBoom = Resources.Load<AudioClip>("Sounds/cubeBoom");
		sounds.xuXianKuang = Resources.Load<AudioClip>("Sounds/xuXianKuang");
		sounds.tipsAdd = Resources.Load<AudioClip>("Sounds/tipsAdd");
		game.AddComponent<Fail>().FailUI = Child("FailUI", game, false);
		game.AddComponent<Success>().SuccessUI = Child("SuccessUI", game, false);
		game.AddComponent<TheFirstStage>().Shouzhi = Child("Shouzhi", game, true);
		game.AddComponent<TheFourStage>().Shouzhi = Child("Shouzhi", game, true);

		new GameObject("Test", typeof(Test));
		new GameObject("TalmenixBusTestShow", typeof(TalmenixBusTestShow));
		GameObject image = new GameObject("Image", typeof(Image));
		Tweener = image.AddComponent<UISpriteTweener>();
		Tweener.SpriteGroup = new[] { "Frame1", "Frame2", "Frame3" }.Select(frame => Resources.Load<Sprite>("Sprites/" + frame)).ToArray();
		image.GetComponent<Image>().sprite = Tweener.SpriteGroup[0];
		// These are set after AddComponent has already sent Awake, so only code from Start on sees
		// them.
		Tweener.IsPlayOnAwake = true;
		Tweener.PositionTween = new Vector3(0f, 2f, 0f);
		Tweener.PositionTweenDuration = 2f;
		Engine.Frame();
	}

	/// <summary>
	/// The world position is copied before parenting, and the parent setter keeps it, so the child
	/// lands on its parent; an inactive parent hides even an active child.
	/// </summary>
	static GameObject Child(string name, GameObject parent, bool active)
	{
		GameObject child = new GameObject(name);
		child.transform.position = parent.transform.position;
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	public static void Wait(float seconds)
	{
		// Runs Math.Round(seconds / 0.02) frames: 3 seconds gives 150 frames and 0.1 gives 5.
		for(int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
	}

	/// <summary>
	/// A tap on a cube of the player's shape; a broken cube, at scale zero, can't be hit.
	/// </summary>
	public static void Tap(string id)
	{
		foreach(Transform cube in Shape)
		{
			// Matches by name; a cube scaled to zero, within Vector3's tolerance, gets no
			// messages.
			if(cube.name == id && cube.localScale != Vector3.zero)
			{
				// Both messages reach every component of the cube, down then up, before any frame
				// runs.
				cube.gameObject.SendMessage("OnMouseDown");
				cube.gameObject.SendMessage("OnMouseUp");
			}
		}
		// Three seconds (150 frames) pass after each tap, even when no cube matched.
		Wait(3f);
	}

	public static void Sing(SingAttribute sing)
	{
		foreach(Transform cube in Shape) cube.gameObject.SendMessage("Sing", sing);
	}

	static void Show()
	{
		// Reads the singletons that Build made; CubeManege's lists are filled only from Build's
		// first frame on.
		Console.WriteLine("stage " + StageAttribute.Instance.StageId + ", cubes left " + string.Join(",", CubeManege.AllCubeID.ToArray())
			+ ", example " + string.Join(",", CubeManege.ExampleCubeID.ToArray()));
		Console.WriteLine("spare " + StageManage.AddCubeCount + ", wrong " + StageManage.WrongCubeCount + ", tips " + StageManage.TipsCubeCount
			+ ", complete " + StageManage.IsComplete + ", failure shown " + Fail.Instance.FailUI.activeSelf
			+ ", success shown " + Success.Instance.SuccessUI.activeSelf + ", tip time " + TipsCube.Instance.IsTipsTime);
		Console.WriteLine("shape rotation " + Shape.rotation + ", example rotation " + ChongHe.Instance.exampleCubeobj.rotation);
		foreach(Transform cube in Shape)
		{
			GameObject sign = cube.GetComponent<CubeID>().SingObj;
			Console.WriteLine("cube " + cube.name + ": scale " + cube.localScale + ", rotation " + cube.rotation
				+ (sign.activeSelf ? ", sign shown, rotation " + sign.transform.rotation : ""));
		}
		Console.WriteLine("image: sprite " + Tweener.GetComponent<Image>().sprite.name + ", position " + Tweener.transform.position);
		Console.WriteLine("drawn in the last frame:");
		// Drawn holds only the last frame's OnGUI output, because each frame clears it before
		// drawing.
		foreach(string drawn in Engine.Drawn) Console.WriteLine("  " + drawn);
	}
}
