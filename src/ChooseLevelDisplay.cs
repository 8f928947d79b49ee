/*
 * Drives the level selection screen over big map pages, each holding a grid of small level units.
 * displayLevel logs the furthest passed level, builds and scales the units and shows the right, up
 * and down panels. It then unlocks the list in timed steps: appear animations at 0.1 s, the other
 * pages and GameData.isListUse at 0.2 s, and isDisplay and button rects at 0.5 s. unDisplayLevel
 * closes the panels in one of two ways, chosen by desert. index is the page in view, and
 * baseListDisplay redraws the page dots and arrows to match it.
 */
using UnityEngine;

public partial class ChooseLevelDisplay : MonoBehaviour 
{
	/// <summary>
	/// Values for desert, which choose how unDisplayLevel hides the screen.
	/// </summary>
	public const int MAIN = 0;
    public const int TASK = 1;
	
	public ChooseLevelList chooseLevelList;
	
	public LoadingUI loadingUi;
	public MainUI mainUI;
	
	public Camera myUiCamera;
	
	public GameObject right,up,down,listBackground,background;
	public GameObject[] parent = new GameObject[AdjustData.BIG_MAP_COUNT];
	public GameObject[,] smallLevel = new GameObject[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	public GameObject smallLevelPrefab;

	public SmallLevelUnit[,] smallLevelUnit = new SmallLevelUnit[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	
	/// <summary>
	/// Grid origin and column and row spacing for setUnitPosition.
	/// </summary>
	private Vector3 startPosition = new Vector3(0.1275f,0.74f,10);
	private float diffX = 0.1875f;
	private float diffY = 0.225f;
	
	private Vector3 textDiffPosition = new Vector3(0.49825f,0.4999166f,0);
	
	public int index;
	
	public GUITexture[] downListIndex = new GUITexture[AdjustData.BIG_MAP_COUNT];
	public GUITexture leftPic,rightPic;
	public Texture[] downListIndexPic = new Texture[2];
	
	public GUIText smallMapText;
	
	public Material notLockMaterial,lockMaterial;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public int desert = 0;
	
	public bool isDisplay = false;
	
	void Start () 
	{
		getCommonUI();
	}
	
	public void lockMapSend()
	{
		// Last playable big map, found by scanning down; it stays 0 if none is playable.
		int mapPage = 0;
		for(int i = AdjustData.BIG_MAP_COUNT - 1;i >= 0;i--)
		{
		    if( FileData.checkBigMapCanPlay(i) )
			{
				mapPage = i;
				break;
			}
		}
		
		int mapIndex = 0;
		// Scans the small map bits from the highest down. The reported number counts
		// SMALL_MAP_COUNT small maps a page, e.g. page 1, bit 3 reports 19.
		for(int i = AdjustData.SMALL_MAP_COUNT - 1;i >= 0;i--)
		{
			int passedBit = (FileData.smallMapPassed[mapPage]&(1 << i));
			if(passedBit != 0)
			{
				mapIndex = i;
				break;
			}
		}
		
		Platform.lockMapFlurrySend("lockMap : "+(mapPage * AdjustData.SMALL_MAP_COUNT + mapIndex + 1));
		
	}
	
	public void displayLevel()
	{
		lockMapSend();
		createSmallLevel();
		
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++)
			{
				smallLevelUnit[i,j].backgroundMesh.transform.localScale = new Vector3(58.5f,1,39.5f);
			}
		}
		
		getCommonUI();
		
		right.SetActiveRecursively(true);
		up.SetActiveRecursively(true);
		down.SetActiveRecursively(true);
		
		init();
		listBackground.active = true;
		// Up is shifted up and down is shifted down by 0.5 before their appear animations start
		// 0.1 s later.
		up.transform.position = up.transform.position + new Vector3(0,0.5f,0);
		down.transform.position = down.transform.position - new Vector3(0,0.5f,0);
		
		Invoke("animationDisplay",0.1f);
		
		right.GetComponent<PauseButtonAnimation>().playAniamtion("RightAppear");
		right.GetComponent<PauseButtonAnimation>().chooseLevelAnimation(this);
		
		GameData.isListUse = false;
		// Hides the other pages until notifyListCanUse runs 0.2 s later.
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			if(i != chooseLevelList.bigLevelIndex)
			{
				parent[i].SetActiveRecursively(false);
			}
		}
		
		Invoke("notifyListCanUse",0.2f);
		Invoke("setDisplayTrue",0.5f);
	}
	
	public void setDisplayTrue()
	{
		isDisplay = true;
		chooseLevelList.resetButtonRect();
	}
	
	public void animationDisplay()
	{
		up.animation.Play("UpAppear");
		down.animation.Play("DownAppear");
	}
	
	public void notifyListCanUse()
	{
		GameData.isListUse = true;
		
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			if(i != chooseLevelList.bigLevelIndex)
			{
				parent[i].SetActiveRecursively(true);
			}
		}
	}

	public void getCommonUI()
	{
		// Loads and instantiates the shared common UI once, parented under up, so up must be
		// assigned first. commonClickObj first holds the prefab, then its instance. display runs
		// on every call.
		if(this.commonClickObj == null)
		{
			commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
			commonClickObj = GameObject.Instantiate(commonClickObj) as GameObject;
			commonClickObj.transform.position = new Vector3(0f,0.08f,0f);
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent = up.transform;
			commonClickUI.init();
			commonClickUI.setSign(44);
			commonClickUI.chooseLevelDisplay = this;
			commonClickObj.SetActiveRecursively(false);
		}
		commonClickUI.display();
	}
	
	public void toTask()
	{
		Adunion4Unity.Instance.ShowFullScreenAd("20");

				
		// TASK makes unDisplayLevel play the right panel's disappear animation instead of moving
		// the panel away.
		desert = TASK;
		
		unDisplayLevel();
		
		loadingUi.displyLoading(LoadingUI.LEVEL);
	}
	
	private void unDisplayRightBeauceseOfUpdate()
	{
		right.SetActiveRecursively(false);
	}
	
	public void unDisplayLevel()
	{
		GameData.isListUse = false;
		
		if(desert == MAIN)
		{
			// On the main path, a page beyond getBigMapMax is pulled back and the list is reset to
			// it. The right panel is then moved to (-2, 1, 0) and deactivated about 1/30 s later.
			if(index > FileData.getBigMapMax())
			{
				index = FileData.getBigMapMax();
				chooseLevelList.reset(index);
			}
			
			right.transform.position = new Vector3(-2f,1f,0);
			Invoke("unDisplayRightBeauceseOfUpdate",0.033333333f);
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
		}
		else 
		{
			
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
			
			right.GetComponent<PauseButtonAnimation>().playAniamtion("RightDisappear");
			right.GetComponent<PauseButtonAnimation>().chooseLevelAnimation(this);
		}
		
		listBackground.active = false;
		
		isDisplay = false;
	}
	
	public void init()
	{
		baseListDisplay();
	}
	
	public void baseListDisplay()
	{
		baseListDisplay(index);
	}
	
	public void baseListDisplay(int index)
	{
		this.index = index;
		
		downListTextDisplay();
		downListIndexDisplay();
	}
	
	public void downListIndexDisplay()
	{
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			if(i != index)
			{
				this.downListIndex[i].texture = downListIndexPic[0];
			}
			else 
			{
				this.downListIndex[i].texture = downListIndexPic[1];
			}
		}
		
		// Page 0 hides rightPic and the last page hides leftPic; with a single page, the first
		// case wins.
		if(index == 0)
		{
			this.rightPic.gameObject.active = false;
			this.leftPic.gameObject.active = true;
		}
		else if(index == AdjustData.BIG_MAP_COUNT - 1)
		{
			this.leftPic.gameObject.active = false;
			this.rightPic.gameObject.active = true;
		}
		else 
		{
			this.rightPic.gameObject.active = true;
			this.leftPic.gameObject.active = true;
		}
	}
	
	public void reflectFollow()
	{
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++)
			{
				smallLevelUnit[i,j].backgroundMeshReflect.updateNow();
				// Up to three star reflections per unit, skipping empty slots.
				for(int k = 0;k < 3;k++)
				{
					if(smallLevelUnit[i,j].starReflect[k] != null)
					{
						smallLevelUnit[i,j].starReflect[k].updateNow();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Counts set bits 0 to 2 only: mask 5 (binary 101) gives 2, and mask 8 gives 0.
	/// </summary>
	public int getStarCount(int mask)
	{
		int starCount = 0;
		for(int j = 0;j < 3;j++)
		{
			int bit = mask & (1 << j);
			if(bit != 0)
			{
				starCount ++;
			}
		}
		return starCount;
	}
	
	/// <summary>
	/// Lays units out in rows of five. j = 7 falls in column 2, row 1, adding (0.375, -0.225, 0) to
	/// startPosition before the object's local position and the text offset are applied.
	/// </summary>
	public void setUnitPosition(GameObject obj,int i,int j)
	{
		//偏移位置是： textDiffPosition ，这样来解决。
		obj.transform.position = startPosition + new Vector3((j % 5) * diffX,-(j / 5) * diffY,0) + obj.transform.localPosition - textDiffPosition;
	}
	
	/// <summary>
	/// Accepts every big and small map pair.
	/// </summary>
	public bool checkIsLevelIsOk(int bigMap,int smallMap)
	{
		return true;
	}
}
