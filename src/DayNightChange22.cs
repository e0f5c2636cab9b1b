/*
 * Sets the scene's skybox, ambient light and the colour of one Light once at Start. The choice
 * depends on the saved "Selected Level" (1 to 10) and LevelSelectionScript.mode (1 or 2). Levels
 * 1, 4, 7 and 10 in mode 2 get mat1, dim grey ambient and a blue light. Levels 3, 6 and 9 get a
 * dim warm ambient in both modes, and every other matched case gets mat2 with bright grey ambient.
 * In mode 1, levels 4 and 5 also start a coroutine that sets a one-time "visited" flag after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class DayNightChange22: MonoBehaviour {

	/// <summary>
	/// Used only as the skybox for the mode-2 cases of levels 1, 4, 7 and 10.
	/// </summary>
	public Material mat1;
	public Material mat2;
	public Color colors;
	/// <summary>
	/// Must be assigned in the Inspector, since every matched branch writes its colour.
	/// </summary>
	public Light lig;
	// Use this for initialization

	void Start () {
		// A missing key reads as 0. Level values outside 1 to 10, or a mode other than 1 or 2,
		// match no branch and leave the scene's RenderSettings as they were.
		if(PlayerPrefs.GetInt ("Selected Level")==1)   
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat1;
				RenderSettings.ambientLight = new Color (0.30f, 0.30f, 0.30f, 0.30f);
				lig.color = Color.blue;
				StartCoroutine ("delay");
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			}
				
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==2)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color(0.9f,0.9f,0.9f,0.9f);
				lig.color =Color.gray;
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			}
				
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==3)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat2;
				// Unlike the grey cases, the red and green channels differ from blue here: 0.3,
				// 0.3 and 0.2, which gives a slightly warm, dim ambient.
				RenderSettings.ambientLight = new Color(0.3f,0.3f,0.2f,0.75f);
				lig.color =Color.gray;
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.3f, 0.3f, 0.2f, 0.75f);
				lig.color = Color.gray;
			}
				
		}


		else if(PlayerPrefs.GetInt ("Selected Level")==4)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat1;
				RenderSettings.ambientLight = new Color (0.3f, 0.3f, 0.3f, 0.3f);
				lig.color = Color.blue;
				StartCoroutine ("delay");
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
				// "visited" stays 0 until markVisited writes it 2 seconds later. If the scene is left
				// sooner, the coroutine stops with this object and the next visit counts as the
				// first again.
				if(PlayerPrefs.GetInt ("visited") == 0){
					// The coroutine is started by its string name, so renaming markVisited without
					// changing this string stops the flag from ever being written.
					StartCoroutine ("markVisited");
				}
				 
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==5)
		{
			if(LevelSelectionScript.mode==2){
				
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
				// Works like level 4's "visited" check, but uses its own key, so each level tracks
				// its first visit separately.
				if(PlayerPrefs.GetInt ("visited2") == 0){
					StartCoroutine ("markVisited2");
				}
			}
			
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==6)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color(0.3f,0.3f,0.2f,0.75f);
				lig.color =Color.gray;
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.3f, 0.3f, 0.2f, 0.75f);
				lig.color = Color.gray;
			}
			
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==7)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat1;
				RenderSettings.ambientLight = new Color (0.30f, 0.30f, 0.30f, 0.30f);
				lig.color = Color.blue;
				StartCoroutine ("delay");
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			}
			
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==8)
		{
			if(LevelSelectionScript.mode==2){
				
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			}
			
		}
		else if(PlayerPrefs.GetInt ("Selected Level")==9)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color(0.3f,0.3f,0.2f,0.75f);
				lig.color =Color.gray;
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.3f, 0.3f, 0.2f, 0.75f);
				lig.color = Color.gray;
			}
			
		}


		else if(PlayerPrefs.GetInt ("Selected Level")==10)
		{
			if(LevelSelectionScript.mode==2){
				RenderSettings.skybox = mat1;
				RenderSettings.ambientLight = new Color (0.30f, 0.30f, 0.30f, 0.30f);
				lig.color = Color.blue;
				StartCoroutine ("delay");
			} else if(LevelSelectionScript.mode==1){
				RenderSettings.skybox = mat2;
				RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
				lig.color = Color.gray;
			}	
		}
		
	}
	IEnumerator delay()

	{
		
		yield return new WaitForSeconds(2f);
		
	}
	IEnumerator markVisited()
	
	{
		yield return new WaitForSeconds(2f);
		// Writes 1, and the check in Start only tests for 0, so any later visit skips the
		// coroutine.
		PlayerPrefs.SetInt ("visited", 1);
	}
	IEnumerator markVisited2()
	
	{
		yield return new WaitForSeconds(2f);
		PlayerPrefs.SetInt ("visited2", 1);
	}
}
