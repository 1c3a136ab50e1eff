using UnityEngine;

/// <summary>
/// Scales positions designed for an 800x480 screen to the real screen size.
/// </summary>
public class Utils {
	
	public static float getX(float valX)
	{
		float valPercent;
		float retVal ;

		// The percent step cancels out. For example, 400 on a 1280-wide screen gives 640.
		valPercent = (valX/800)*100;
		retVal= (valPercent/100)*Screen.width;
		return retVal;
	}
	
	public static float getY(float valY)
	{
		float valPercent;
		float retVal;

		// For example, 240 on a 720-high screen gives 360.
		valPercent = (valY/480)*100;
		retVal= (valPercent/100)*Screen.height;
		return retVal; 
	}


	/// <summary>
	/// Escape also reports the Android back key.
	/// </summary>
	public bool isBackKeyPressed()
	{
		
			return Input.GetKeyDown(KeyCode.Escape);
	}
	
   /// <summary>
   /// Gives the same result as getX.
   /// </summary>
   public  static float percX(float valX){
		float valPercent;
		float retVal;

		valPercent = (valX/800)*100;
		retVal= (valPercent/100)*Screen.width;
		return retVal;
	}

  /// <summary>
  /// Gives the same result as getY.
  /// </summary>
  public  static float percY(float valY){
		float valPercent;
		float retVal;
		
		valPercent = (valY/480)*100;
		retVal= (valPercent/100)*Screen.height; 
		return retVal;
	}
}
