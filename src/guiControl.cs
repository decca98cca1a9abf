/*
 * Holds the button-size arithmetic as static methods with static results. Any script can call
 * buttoncalculations and then read zval, xval, xdashval and ydashval. Every call overwrites all
 * four results.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	public static float zval,xval,xdashval,ydashval;
	
	public static float buttonwidth,buttonheight;	

	public static float pageres,minscreen;
	
	public static void xfun(float buttonwidth, float buttonheight)
		{
		xval=buttonwidth/buttonheight;
		}
	public static void xdashfun(float buttonwidth, float pageres, float minscreen)
		{
		xdashval=buttonwidth*minscreen/pageres;
		}
	public static void ydashfun(float minscreen, float xdashval)
		{
		ydashval=minscreen/xdashval;
		}
	public static void zfun()
		{
		zval=xval*ydashval;
		}
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
		{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		}
}
