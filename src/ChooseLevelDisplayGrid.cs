using UnityEngine;

public partial class ChooseLevelDisplay
{
	private const string SMALL_LEVEL_BASE_NAME = "smalllevel";
	
	/// <summary>
	/// Builds the 4 x 15 level tiles under their pages, once, on the first display (the save has
	/// been read by then), then sets the list up on page index so its buttons take touches.
	/// </summary>
	public void createSmallLevel()
	{
		if(smallLevelUnit[0,0] != null)
		{
			return;
		}
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++)
			{
				GameObject obj = Instantiate(smallLevelPrefab) as GameObject;
				obj.name = SMALL_LEVEL_BASE_NAME+"_"+i+"_"+j;
				setUnitPosition(obj,i,j);
				// setUnitPosition places the tile on a page at the origin; page i adds its own place.
				obj.transform.position += parent[i].transform.position;
				obj.transform.parent = parent[i].transform;
				
				SmallLevelUnit unit = obj.GetComponent<SmallLevelUnit>();
				unit.backgroundMeshReflect.myUiCamera = myUiCamera;
				if(FileData.checkSmallMapCanPlay(i,j))
				{
					unit.backgroundMesh.renderer.sharedMaterial = notLockMaterial;
				}
				else 
				{
					unit.backgroundMesh.renderer.sharedMaterial = lockMaterial;
				}
				
				int starCount = getStarCount(FileData.smallMapSituation[i,j]);
				for(int k = 0;k < 3;k++)
				{
					unit.starReflect[k].myUiCamera = myUiCamera;
					if(k >= starCount)
					{
						Destroy(unit.starReflect[k].gameObject);
						unit.starReflect[k] = null;
					}
				}
				
				smallLevel[i,j] = obj;
				smallLevelUnit[i,j] = unit;
			}
		}
		
		chooseLevelList.init();
		chooseLevelList.reset(index);
	}
	
	public void downListTextDisplay()
	{
		smallMapText.text = AdjustData.smallMapDestribe[index];
	}
}
