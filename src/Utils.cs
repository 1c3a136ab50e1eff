/*
 * Scales coordinates laid out on an 800 by 480 reference screen to the current screen; getX(400)
 * on a 1920-pixel-wide screen gives 960, and percX/percY compute the same.
 */
using UnityEngine;

public class Utils {
	
	public static float getX(float valX)
	{
		float valPercent = (valX/800)*100;
		return (valPercent/100)*Screen.width;
	}
	
	public static float getY(float valY)
	{
		float valPercent = (valY/480)*100;
		return (valPercent/100)*Screen.height;
	}


	public bool isBackKeyPressed()
	{
		
			return Input.GetKeyDown(KeyCode.Escape);
	}
	
   public  static float percX(float valX){
		float valPercent = (valX/800)*100;
		return (valPercent/100)*Screen.width;
	}

  public  static float percY(float valY){
		float valPercent = (valY/480)*100;
		return (valPercent/100)*Screen.height;
	}
}
