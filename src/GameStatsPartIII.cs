/*
 * Records the selected jet id and which jet packs are purchased; jet pack 1 starts owned.
 */
using System;

[Serializable] 
public class GameStatsPartIII
{
	public int slectedJetId;
	
	public bool isJetPack_2_Purchased;
	
	public bool isJetPack_3_Purchased;
	
	public bool isJetPack_1_Purchased=true;
	
	public GameStatsPartIII()
	{
	
	}
}
