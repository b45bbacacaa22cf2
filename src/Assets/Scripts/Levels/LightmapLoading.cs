/*
 * Replaces the scene's lightmaps in Awake with textures loaded from Resources. The number of maps
 * is picked from a table keyed by the loaded scene's name. Files are read from the folder named
 * after the scene, numbered from 0. Each texture goes into the far slot of one LightmapData, and
 * the whole array is then assigned to LightmapSettings.
 */
using UnityEngine;

public class LightmapLoading : MonoBehaviour {

	private int LightmapsQuantity;
	private string LevelName;
	
	private void Awake(){
        LevelName = Application.loadedLevelName;
        // A scene name that is not listed leaves LightmapsQuantity at 0, so an empty lightmap
        // array is assigned.
        switch (LevelName)
        {
            case "Cinematic1":
                LightmapsQuantity = 6;
                break;
            case "Cinematic2":
                LightmapsQuantity = 5;
                break;
            case "Cinematic3":
                LightmapsQuantity = 7;
                break;
            case "Cinematic4":
                LightmapsQuantity = 14;
                break;
            case "Cinematic6":
                LightmapsQuantity = 7;
                break;
            case "Cinematic9":
                LightmapsQuantity = 1;
                break;
            case "Cinematic10":
                LightmapsQuantity = 2;
                break;
            case "Cinematic12":
                LightmapsQuantity = 28;
                break;
            case "Cinematic13":
                LightmapsQuantity = 8;
                break;
            case "Cinematic14":
                LightmapsQuantity = 1;
                break;
            case "Cinematic16":
                LightmapsQuantity = 10;
                break;
            case "ArchiveLevel1":
                LightmapsQuantity = 7;
                break;
            case "ArchiveLevel2":
                LightmapsQuantity = 11;
                break;
            case "ArchiveLevel3":
                LightmapsQuantity = 9;
                break;
            case "ArchiveLevel4":
                LightmapsQuantity = 10;
                break;
            case "Level2":
                LightmapsQuantity = 16;
                break;
            case "Level3":
                LightmapsQuantity = 12;
                break;
            case "Level4":
                LightmapsQuantity = 17;
                break;
            case "Level5":
                LightmapsQuantity = 15;
                break;
            case "Level6":
                LightmapsQuantity = 14;
                break;
            case "Level7":
                LightmapsQuantity = 19;
                break;
            case "Level8":
                LightmapsQuantity = 3;
                break;
            case "Level9":
                LightmapsQuantity = 15;
                break;
            case "Level10":
                LightmapsQuantity = 14;
                break;
            case "Level11":
                LightmapsQuantity = 4;
                break;
            case "Level12":
                LightmapsQuantity = 49;
                break;
            case "Level13":
                LightmapsQuantity = 19;
                break;
            case "Level14":
                LightmapsQuantity = 15;
                break;
            case "Level15":
                LightmapsQuantity = 21;
                break;
            case "Level17":
                LightmapsQuantity = 11;
                break;
        }

		// Both arrays are sized to the count, and slot i receives the file numbered i.
		Texture2D[] lightmaps = new Texture2D[LightmapsQuantity];
		LightmapData[] newLightmaps = new LightmapData[LightmapsQuantity];
		
		for (int i= 0; i< lightmaps.Length; i++){
			// For Level8 with a count of 3, this loads Level8/Lightmap-0_comp_light through
			// Level8/Lightmap-2_comp_light. A missing or non-texture asset yields null in its
			// slot.
			lightmaps[i] = Resources.Load( LevelName + "/Lightmap-" + i + "_comp_light"  ) as Texture2D;
			LightmapData data = new LightmapData ();
			data.lightmapFar = lightmaps [i];
			newLightmaps [i] = data;
			data = null;
		}
	
		// Assigning the array replaces any lightmaps the scene had.
		LightmapSettings.lightmaps = newLightmaps;
	}
}
