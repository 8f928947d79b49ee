using UnityEngine;

/// <summary>
/// Plays this object's clips on real time, so they run on while Time.timeScale is 0 (pause, die
/// and tutorial screens).
/// </summary>
public class PauseButtonAnimation : MonoBehaviour
{
	public string playingName;
	private float startTime;
	//the clip's last frame has been sampled
	private bool isEnd = true;
	
	//the level list whose tiles follow this panel while its clip plays
	private ChooseLevelDisplay chooseLevelDisplay;
	
	public bool isPlayAnimation(string name)
	{
		return name == playingName && Time.realtimeSinceStartup - startTime < animation[name].length;
	}
	
	public void playAniamtion(string name)
	{
		playingName = name;
		startTime = Time.realtimeSinceStartup;
		isEnd = false;
	}
	
	public void chooseLevelAnimation(ChooseLevelDisplay display)
	{
		chooseLevelDisplay = display;
	}
	
	void Update()
	{
		if(!isEnd)
		{
			// The clip at the real time since it started, up to its last frame.
			AnimationState state = animation[playingName];
			state.time = Mathf.Min(Time.realtimeSinceStartup - startTime,state.length);
			isEnd = state.time >= state.length;
			state.enabled = true;
			animation.Sample();
			state.enabled = false;
		}
		if(chooseLevelDisplay != null)
		{
			chooseLevelDisplay.reflectFollow();
			// One last follow after the clip has ended, then the tiles stay where they are.
			if(!isPlayAnimation(playingName))
			{
				chooseLevelDisplay = null;
			}
		}
	}
}
