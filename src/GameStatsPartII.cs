/*
 * Holds graphics settings plus three 30-slot int, float and bool arrays, which the constructor
 * sets to zero or false.
 */
using System;

[Serializable]
public class GameStatsPartII
{
	public bool isGraphicsPopupShown;

	public int graphicsQuality=1;

	public int[] dummyInt=new int[30];

	public float[] dummyFloat=new float[30];

	public bool[] dummyBool=new bool[30];

	public GameStatsPartII()
	{
		for(int i=0;i<30;i++)
		{
			dummyInt[i]=0;
			dummyFloat[i]=0;
			dummyBool[i]=false;
		}
	}
}
