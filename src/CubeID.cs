/*
 * Handles a tap on one puzzle cube. When the pointer is released over the cube, it compares the
 * cube's name with the shared ID lists in CubeManege to decide whether the pick is right or wrong,
 * then plays the outcome after a short delay. A right pick removes the cube's ID from the shared
 * lists, hides the cube, spawns a break effect, and on stages 2 and up may award a tips cube; once
 * the remaining count equals the example count, the parent goes to Success. A wrong pick spends
 * one extra cube from StageManage, or ends the game through Fail when none are left. Static flags
 * are shared by every cube instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG;
using DG.Tweening;
using UnityEngine.UI;

public class CubeID : MonoBehaviour 
{
	GameObject finger;
	
	public static bool IsClickCube = false;
	/// <summary>
	/// TipsCountAdd sets this and returns early while it is true, so a tips reward is tried at most
	/// once until something clears the flag.
	/// </summary>
	public static bool IsGetTips = false;

    public GameObject SingObj;
	public GameObject ClickEffect;
	public GameObject XuXianKuang;
	public GameObject IceMaterial;
	public GameObject AddTipsEffect;
	
	public static Vector3 mousePosition;
	public static bool isClick = true;
	/// <summary>
	/// Static, so the stage 2 prompt and rotation run only for the first cube that starts while
	/// this is still true; isLoad does the same for stage 0.
	/// </summary>
	public static bool isFirst = true;
	public static bool isLoad = true;
	
	Animator anima;
	
	/// <summary>
	/// Holds the break effect instance; LateInstan spawns a new one only while this is null.
	/// </summary>
	GameObject suibing;
	public static bool isOnCube;
	
	
	public static AudioClip currentClip ;
	void Start () 
	{	
		mousePosition = Vector3.zero;
		anima=GetComponent<Animator>();
		if(StageManage.Instance.Stage.StageId==0&&isLoad)
		{
			Debug.Log("播放小朋友动动脑筋让两个方块变成一样吧!!!");
			if(BabySystem.GetLanguage()!="ko") currentClip = AudioCreator.PlaySound("1．小朋友，动动脑筋让这两个方块变成一样吧！");
			isLoad=false;
		}
		if(StageManage.Instance.Stage.StageId==2&&isFirst)
		{
			Debug.Log("小朋友现在动手自己敲敲看吧!!!,当前系统语言是:"+BabySystem.GetLanguage());
			if(BabySystem.GetLanguage()!="ko") AudioCreator.PlaySound("3.小朋友，现在自己动手敲敲看吧！");
			// Both the example cube and the player's cube turn to the same angles over 6 seconds,
			// which includes several full turns around Y.
			iTween.RotateTo(ChongHe.Instance.exampleCubeobj.gameObject,new Vector3(-27f,1480f,0),6);
			iTween.RotateTo(ChongHe.Instance.myTransfrom.gameObject,new Vector3(-27f,1480f,0),6);
			isFirst=false;
		}
        BabySystem.ShowAdView(ADPosition.TOP_CENTER, ADPosition.TOP_CENTER);
	}	
	void Awake()
	{
		finger = GameObject.Find("FingerGestures");//根据场景中的名字找到对象
	}
	
	void Update()
	{
	    if(Input.touchCount>1)
		{
			return;
		}
    }
    void OnMouseDown()
    {  
    }
    /// <summary>
    /// The judgement runs at once and changes the shared lists before the delayed coroutine, so the
    /// next tap already sees the updated counts.
    /// </summary>
    void OnMouseUp()
    {
        iTween.Stop(this.gameObject);
		Debug.Log("点击cube");
		bool isRight=true;
		bool isSuccess=false;
		CubeJudge(ref isRight,ref isSuccess);
		CloseTeacher();
		StartCoroutine(AnimaOver(isRight,isSuccess));
    }
    /// <summary>
    /// isRight stays true unless the cube's name matches an ID in ExampleCubeID, so only cubes that
    /// are not in the example count as right picks. For example, with 5 IDs in AllCubeID and 3 in
    /// ExampleCubeID, two right taps bring the count down to 3 and set isSuccess.
    /// </summary>
    private void CubeJudge(ref bool isRight,ref bool isSuccess)
    {
		foreach (int id in CubeManege.ExampleCubeID)
		    {
		        if (id.ToString() == this.transform.name)
		        {	
		            isRight=false;
				}
		    }
		
		//如果点击的是正确的方块，就从方块容器中删掉，如果删完了，就让游戏通过
		if(isRight)
		{
			//告诉其他脚本说，点击了正确方块
			CubeManege.Instance.isTouchClicked = true;
            // The name is compared with each ID as a string, and the matching entry is removed
            // from the shared list.
            for (int i = 0; i < CubeManege.AllCubeID.Count ; i++)
            {
				int cubeId = (int)CubeManege.AllCubeID[i];
	            if (this.transform.name == cubeId.ToString())
	            {
	                CubeManege.AllCubeID.Remove(CubeManege.AllCubeID[i]);
	            }
            }
        	
			if(CubeManege.AllCubeID.Count != CubeManege.ExampleCubeID.Count)
            {
               IsClickCube = false;
            
			}
			else
			{
				//如果关卡中的方块全部消除，就让游戏成功过关
				isSuccess=true;
			}
		}
    }
	IEnumerator AnimaOver(bool isRight,bool isSuccess)
	{
		// Delays the outcome by 0.48 seconds after the tap.
		yield return new WaitForSeconds(0.48f);	
		
		if(!isRight)
		{
			WrongCube();
		}
		else
		{
			RightCube(isSuccess);
		}
		
		//如果点击提示方块时，背景模糊和提示方块光圈的时间结束时，效果消失
		if(TipsCube.Instance.IsTipsTime && IceMaterial.layer==LayerMask.NameToLayer("lightCube"))
		{
			IceMaterial.gameObject.layer=LayerMask.NameToLayer("Default");
			TipsCube.Instance.LightCubeCamera.SetActive(false);
			UIContrcl.Instance.ChangeTipsColor();
			UiEffect.Instance.DestroyNow();
			TipsCube.Instance.IsTipsTime=false;
		}
	}
	/// <summary>
	///  匹配对失败
	/// </summary>
	void WrongCube()
	{
		//产生破碎的特效
		suibing= (GameObject)Instantiate(ClickEffect, transform.position, Quaternion.identity);
		// The break effect removes itself after 4 seconds.
		Destroy(suibing, 4f);
		SoudsContrl.Instance.PlayOneAudio(SoudsContrl.Instance.cubeBoom,transform.position);
		//点击错的方块时，在方块的位置上生成一个虚线框的方块，形成一闪一闪的效果
		GameObject emptyframe = Instantiate(XuXianKuang, transform.position, transform.rotation) as GameObject;
        //让虚线框和点击的方块在同一个父类下
        emptyframe.transform.parent = transform.parent;
        emptyframe.transform.localScale = transform.localScale;
		// While spare extra cubes remain, the dashed frame lasts 1.5 seconds, one spare is turned
		// into a wrong-cube count, and the add-cube button animates toward this cube.
		if(StageManage.AddCubeCount>0)
		{
			Destroy(emptyframe,1.5f);
				
			StageManage.WrongCubeCount++;
			StageManage.AddCubeCount--;
			AddCubeButton.Instance.AddCubeMove(transform);		
			UIContrcl.Instance.Change();
			
		}
		//如果超出额外的添加方块，就让方块销毁播放失败动画
	    else
		{
			// With no spares left, the frame shakes and the looping frame sound plays for 2
			// seconds, the cube is hidden by scaling it to zero, and the game is failed.
			StageManage.IsComplete = true;
			iTween.ShakePosition(emptyframe,new Vector3(.05f,.05f,0f),3.0f);
			Destroy(emptyframe,2.0f);
			Destroy(SoudsContrl.Instance.PlayerLoopAudio(SoudsContrl.Instance.xuXianKuang,transform.position),2.0f);
			transform.localScale = Vector3.zero;
		    //让游戏失败
		    Fail.Instance.GameFail();
		}
		mousePosition = Vector3.zero;
	}
	
	/// <summary>
	///  匹配对成功
	/// </summary>
    void RightCube(bool isSuccess)
    {
        for (int i = 0; i < CubeManege.AllCubeObj.Count; i++)
        {
            GameObject Obj = (GameObject)CubeManege.AllCubeObj[i];
            // On stage 0 the cube's object is kept in AllCubeObj; only its ID was removed.
            if (this.transform.name == Obj.name && !(StageManage.Instance.Stage.StageId==0))
            {
                CubeManege.AllCubeObj.Remove(Obj);
            }

        }
		//`临时破碎
      	transform.localScale=Vector3.zero;
        //如果游戏的方块都消灭了，让游戏胜利
        if (isSuccess)
        {
			StartCoroutine(LateInstan(true));
            StageManage.IsComplete = true;
        }
		else
		{
			StartCoroutine(LateInstan(false));
		}
		
		//点击正确的方块时，如果方块容器中还有方块没有消除，就添加提示方块
		if(StageManage.Instance.Stage.StageId>=2){
			TipsCountAdd();
		}
		isClick=true;
    }

    /// <summary>
    /// Hides the guiding finger for the current stage: stage 3 and up use the per-stage hide, while
    /// stages 0 and 2 use their own.
    /// </summary>
    private static void CloseTeacher()
    {
		if(StageManage.Instance.Stage.StageId>=3)
		TheFourStage.Instance.HideShouzhiEveryStage();
		
		if(StageManage.Instance.Stage.StageId==0)
		TheFirstStage.Instance.HideShouzhi();
		if(StageManage.Instance.Stage.StageId==2)
		{
			TheFourStage.Instance.HideShouzhi();
		}
	}
	
	/// <summary>
	/// When SingObj sits under this cube, it ends up posed as if the cube had turned by RotaX and
	/// RotaY quarter turns, for example RotaX 1 gives 90 degrees about X. The cube itself keeps its
	/// rotation, because SingObj is taken off the cube while the rotation is undone, and setting
	/// parent keeps its world pose.
	/// </summary>
	public void Sing(SingAttribute sing)
	{
		if(transform.name==sing.ID.ToString())
		{
			SingObj.SetActive(true);
			Quaternion q = transform.localRotation;
			Quaternion qq = Quaternion.Euler(sing.RotaX*90,sing.RotaY*90,0)*transform.localRotation;
			transform.localRotation = qq;
			Transform tt = SingObj.transform.parent;
			SingObj.transform.parent = CubeManege.Instance.gameObject.transform;
			transform.localRotation = q;
			SingObj.transform.parent = tt;
		}
	}
	/// <summary>
	/// 添加消除方块的提示方块
	/// </summary>
	void TipsCountAdd()
	{
		// No reward once the level is cleared or more than 10 tips are held. Random.Range(0,2)
		// gives 0 or 1, so the reward passes this step half the time.
		if(CubeManege.AllCubeID.Count==CubeManege.ExampleCubeID.Count) return;
		if(StageManage.TipsCubeCount>10) return;
		int cou=Random.Range(0,2);
		if(cou==0)return;
		if(IsGetTips) return;
		else IsGetTips = true;
		if(StageManage.TipsCubeCount<=10)
		{
			// Each stage band of ten has a cap of 2, 4, 7 or 10 tips. At the cap, a HasTips key is
			// written with the band number (HasTips1 holds 1, and so on) and nothing is added.
			if(StageManage.Instance.Stage.StageId<=9&&StageManage.TipsCubeCount>=2)
			{
				PlayerPrefs.SetInt("HasTips"+1,1);
				return;
			}
			else if(StageManage.Instance.Stage.StageId>9&&StageManage.Instance.Stage.StageId<=19&&StageManage.TipsCubeCount>=4)
			{
				PlayerPrefs.SetInt("HasTips"+2,2);
				return;
			}
			else if(StageManage.Instance.Stage.StageId>19&&StageManage.Instance.Stage.StageId<=29&&StageManage.TipsCubeCount>=7)
			{
				PlayerPrefs.SetInt("HasTips"+3,3);
				return;
			}
			else if(StageManage.Instance.Stage.StageId>29&&StageManage.Instance.Stage.StageId<=39&&StageManage.TipsCubeCount>=10)
			{
				PlayerPrefs.SetInt("HasTips"+4,4);
				return;
			}
			else
			{
				// Below the cap, the fly effect starts and the band's total is added at once if
				// that band's HasTips flag is not set; the effect adds one more tip when it
				// arrives.
				StartCoroutine(MoveLightEffect());
				if(StageManage.Instance.Stage.StageId<=9&&!StageAttribute.Instance.HasTips(1)) 
				{
					StageManage.TipsCubeCount+=StageManage.TotalTipsCountIce;
				}
				else if(StageManage.Instance.Stage.StageId>9&&StageManage.Instance.Stage.StageId<=19&&!StageAttribute.Instance.HasTips(2)) 
				{
					StageManage.TipsCubeCount+=StageManage.TotalTipsCountForest;
				}
				else if(StageManage.Instance.Stage.StageId>19&&StageManage.Instance.Stage.StageId<=29&&!StageAttribute.Instance.HasTips(3)) 
				{
					StageManage.TipsCubeCount+=StageManage.TotalTipsCountShamo;
				}
				else if(StageManage.Instance.Stage.StageId>29&&StageManage.Instance.Stage.StageId<=39&&!StageAttribute.Instance.HasTips(4)) 
				{
					StageManage.TipsCubeCount+=StageManage.TotalTipsCountShilin;
				}
			}
		}
		else
		{
			return;
		}
	}
	/// <summary>
	/// 移动提示按钮的特效
	/// </summary>
	/// <returns></returns>
	IEnumerator MoveLightEffect()
	{
		bool isStop = true;
		float time = 0;
		
		GameObject tipsButton = GameObject.Find("Tips");
        // The Tips button's screen point from the UI camera is turned into a world point at the
        // same depth from the main camera as this cube.
        Vector3 screenPosi = UICamera.mainCamera.WorldToScreenPoint(tipsButton.transform.position);
        screenPosi.z = Mathf.Abs(Camera.main.transform.position.z - transform.position.z);
        Vector3 addCubePosition = Camera.main.ScreenToWorldPoint(screenPosi);
		
		Vector3 screenCenterPos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,0));
		screenCenterPos.z+=9;
		GameObject effect = Instantiate(AddTipsEffect,screenCenterPos,Quaternion.identity) as GameObject;
		Destroy(Instantiate(AddTipsEffect.transform.parent.gameObject,screenCenterPos,Quaternion.identity), 1.6f);//这里面1.6秒之后
		yield return new WaitForSeconds(1.6f);
		
		bool isOne=false;
		while(isStop)
		{
			time+= Time.deltaTime*1;
			// The path runs from the cube's position, not the spawn point, and time grows by about
			// 1 per second. Vector3.Lerp clamps t, so once time reaches 1 the effect lands exactly
			// on the target and the loop ends.
			effect.transform.position =Vector3.Lerp(transform.position,addCubePosition,time);		
			if(Vector3.Distance(effect.transform.position,addCubePosition)<22f && !isOne)
			{
				UiEffect.Instance.ButtonEffect(true);
				isOne=true;
			}
			if(effect.transform.position == addCubePosition)
			{
				isStop = false;
				SoudsContrl.Instance.PlayOneAudio(SoudsContrl.Instance.tipsAdd,transform.position);
				if(StageManage.TipsCubeCount<10)
				StageManage.TipsCubeCount++;
				// Saves the tip count after the capped increment, and the UI is refreshed with it.
				PlayerPrefs.SetInt("Tips",StageManage.TipsCubeCount);
				UIContrcl.Instance.Change();
				Destroy(effect);
			}
			yield return null;
		}
	}
	
	IEnumerator LateInstan(bool isSuccess)
	{
		bool isStop=true;
		float time=0f;
		bool isOneyOne=false;
		while(isStop)
		{
			time+=Time.deltaTime;
			// After 0.1 seconds the break effect and sound play once, unless a break effect still
			// exists.
			if(time>=0.1f && !isOneyOne)
			{
				//临时破碎
				if(suibing==null)
				{
					suibing= (GameObject)Instantiate(ClickEffect, transform.position, Quaternion.identity);
					Destroy(suibing, 3f);
					SoudsContrl.Instance.PlayOneAudio(SoudsContrl.Instance.cubeBoom,transform.position);
				}
				isOneyOne=true;
			}
			// The loop ends after 1 second; only a winning pick then starts the Success rotation
			// on the cube's parent.
			if(time>=1f)
			{
				isStop=false;
				
				if(isSuccess)
				{
					Success.Instance.StartRota(this.transform.parent);
				}
			}
			yield return null;
		}
	}
}
