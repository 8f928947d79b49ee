using UnityEngine;

/// <summary>
/// One level tile of the level grid (ChooseLevelDisplay.smallLevelPrefab). ChooseLevelDisplay
/// names each copy smalllevel_i_j, places it and sets the reflects' camera, lock look and stars.
/// The prefab:
///   root: this component; its position is ChooseLevelDisplay's textDiffPosition
///         (0.49825, 0.4999166, 0), so setUnitPosition puts the tile on its grid place.
///   child "background" (= backgroundUi): GUITexture (the tile's touch area, pixelInset centred
///         on it) and SmallLevelCheckAppear with unit = this. ChooseLevelList adds the ClickButton.
///   child "mesh" (= backgroundMesh): Renderer (notLockMaterial / lockMaterial), Animation (clips
///         LevelMapPress, LevelMapUnPress) and CameraReflect (= backgroundMeshReflect,
///         reflectObj = background).
///   children "star0".."star2" (= starReflect[0..2]): CameraReflect each, reflectObj = background.
///         The stars not won are removed and their entries set to null.
/// </summary>
public class SmallLevelUnit : MonoBehaviour
{
	public GameObject backgroundUi;
	public GameObject backgroundMesh;
	public CameraReflect backgroundMeshReflect;
	public CameraReflect[] starReflect = new CameraReflect[3];
}
