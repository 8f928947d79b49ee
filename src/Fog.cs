/*
 * Sets Unity's global fog and ambient light for the level being raced, choosing a branch first by
 * GameData.bigMapIndex and then by the level number that Func.getMapIndex returns. Big maps 1, 2
 * and 3 are tested by index, and any other big map falls through to the level-number tests at the
 * end. Every branch sets ambient light to the same gray, 135/255 on each channel, so the branches
 * differ only in fog. RenderSettings is shared by the whole scene, so whatever the last call sets
 * stays in place until something changes it again.
 */
using UnityEngine;

public class Fog : MonoBehaviour {
	/// <summary>
	/// Sets fog and ambient light for the chosen level; small screens keep whatever the scene
	/// already has. Density is zeroed since linear fog uses only the start and end distances.
	/// </summary>
	public static void init () {
        // On small screens nothing is touched, so fog and light from the scene or from an earlier
        // call stay as they were.
        if (!GameData.isSmallScreen) {
            // Big maps 1, 2 and 3 are tested here; big map 0, or any other index, goes on to the
            // level-number tests at the end.
            if (GameData.bigMapIndex == 1)
            {
                // Func.getMapIndex maps the big and small indices to the level numbers tested
                // below.
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 3)
                {
                    // Level 3 gets fog that starts 1.1 units from the camera and reaches full
                    // strength at 261.95 units.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(215f / 255f, 154 / 255f, 107 / 255f, 1);
                    RenderSettings.fogStartDistance = 1.1f;
                    RenderSettings.fogEndDistance = 261.95f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 4)
                {
                    // Level 4 turns fog off; the branch after it does exactly the same for every
                    // other level of this big map.
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
                else
                {
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
            }
            else if (GameData.bigMapIndex == 3)
            {
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 9)
                {
                    // Level 9 fog starts at 45.15 units and reaches full strength at 179.4.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(193f / 255f, 211f / 255f, 226f / 255f, 1);
                    RenderSettings.fogStartDistance = 45.15f;
                    RenderSettings.fogEndDistance = 179.4f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 10)
                {
                    // Level 10 uses a dark fog color, from 32.2 to 211.1 units, in place of the
                    // pale color the other levels of this map use.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(29f / 255f, 37f / 255f, 44f / 255f, 1);
                    RenderSettings.fogStartDistance = 32.2f;
                    RenderSettings.fogEndDistance = 211.1f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
                else
                {
                    // Any other level of big map 3 gets pale fog from 59.42 to 266.95 units.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(228f / 255f, 242f / 255f, 1, 1);
                    RenderSettings.fogStartDistance = 59.42f;
                    RenderSettings.fogEndDistance = 266.95f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
            }
            else if (GameData.bigMapIndex == 2)
            {
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 6)
                {
                    // Level 6 fog fades in over a short band, from 88.99 to 115.95 units, about 27
                    // units in all.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(211f / 255f, 152f / 255f, 85f / 255f, 1);
                    RenderSettings.fogStartDistance = 88.99f;
                    RenderSettings.fogEndDistance = 115.95f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 7)
                {
                    // Level 7 fog starts nearer, at 41.17 units, and reaches full strength at
                    // 142.2.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(202f / 255f, 107f / 255f, 50f / 255f, 1);
                    RenderSettings.fogStartDistance = 41.17f;
                    RenderSettings.fogEndDistance = 142.2f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
                else
                {
                    // The values here are the same as those for level 6, so every level of big map
                    // 2 apart from level 7 gets the same fog.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0.0f;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(211f / 255f, 152f / 255f, 85f / 255f, 1);
                    RenderSettings.fogStartDistance = 88.99f;
                    RenderSettings.fogEndDistance = 115.95f;

                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
                }
            }

            else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 0)
            {
                // Reached only when the big map is not 1, 2 or 3; level 0 gets yellow fog from
                // 89.99 to 197.8 units.
                RenderSettings.fog = true;
                RenderSettings.fogDensity = 0.0f;
                RenderSettings.fogMode = FogMode.Linear;
                RenderSettings.fogColor = new Color(251f / 255f, 249f / 255f, 146f / 255f, 1);
                RenderSettings.fogStartDistance = 89.99f;
                RenderSettings.fogEndDistance = 197.8f;

                RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
            }
            else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 1)
            {
                // Level 1 gets light blue fog from 102 to 260 units.
                RenderSettings.fog = true;
                RenderSettings.fogDensity = 0.0f;
                RenderSettings.fogMode = FogMode.Linear;
                RenderSettings.fogColor = new Color(206f / 255f, 240f / 255f, 1, 1);
                RenderSettings.fogStartDistance = 102;
                RenderSettings.fogEndDistance = 260;

                RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
            }
            else
            {
                // Any level number other than 0 or 1 that reaches this point gets dark fog from 48
                // to 146.95 units.
                RenderSettings.fog = true;
                RenderSettings.fogDensity = 0.0f;
                RenderSettings.fogMode = FogMode.Linear;
                RenderSettings.fogColor = new Color(8f / 255f, 18f / 255f, 32f / 255f, 1);
                RenderSettings.fogStartDistance = 48f;
                RenderSettings.fogEndDistance = 146.95f;

                RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1);
            }
        }
	}
}
