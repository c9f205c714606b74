using UnityEngine;


/// <summary>
/// Converts coordinates from an 800x480 reference layout to the current screen size; getX/percX and
/// getY/percY compute the same values.
/// </summary>
public class Utils {

	
   public static float getX(float valX){
	return   (((valX/800.0f) * 100.0f)/100.0f) * (Screen.width);
	}
	
	
    public static float getY(float valY){
	  return (((valY/480.0f) * 100.0f)/100.0f) * (Screen.height);
	
	}
	
	public bool isBackKeyPressed(){
		// Check if Back was pressed this frame
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			return true;
		}else
			return false;
	}
	
	public static float percX(float valX){
			return    (((valX/800.0f) * 100.0f)/100.0f) * Screen.width;
		}
		
		
		public static float percY(float valY){
			return   (((valY/480.0f) * 100.0f)/100.0f) * Screen.height;
		}
	
}
