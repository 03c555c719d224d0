/*
 * Saves and loads one game-statistics object per class to a fixed file under Unity's persistent
 * data folder, using BinaryFormatter. Each of the three classes is a lazily built singleton whose
 * constructor creates an empty file if none exists yet. Saving and loading both pass through the
 * shared playerFileObj field: openFile assigns the stream, the serialize or deserialize step uses
 * it, and closeFile releases it, so those calls must keep that order. The classes differ only in
 * file name and in the stats type they handle.
 */
using System;
using UnityEngine;
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Assets.ThunderRider.Scripts
{
	public class FileManager  
	{
		/// <summary>
		/// Stream shared by openFile, the read or write step and closeFile; it holds an open handle
		/// only between those calls.
		/// </summary>
		private FileStream playerFileObj;
		private String persistantPath=Application.persistentDataPath;
		private String FILE_NAME="/ThunderRiderTestSave.dat";
		
		/// <summary>
		/// Creating the file up front means fetchStats finds a file even before the first save;
		/// reading that empty file gives null rather than a stats object.
		/// </summary>
		public  FileManager()
		{
			if(File.Exists(persistantPath+FILE_NAME))
			{
			}
			else
			{
				createFile();
			}
			
		}
		
		private static FileManager instance =null;
		/// <summary>
		/// Builds the instance on the first call and returns that same one afterwards, so the
		/// constructor's file check runs once.
		/// </summary>
		public static FileManager getInstance()
		{
			
			if (instance == null)
			{
				instance = new FileManager();
			}
			return instance;
		}
		
		/// <summary>
		/// Needs playerFileObj already opened by openFile; the object graph is written from the
		/// stream's current position.
		/// </summary>
		private void storetoFile(GameStats statsObj)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(playerFileObj,statsObj);
			
			
		}
		
		
		private void createFile()
		{
			// File.Create returns an open stream, which is closed at once so later opens can use
			// the file.
			playerFileObj =File.Create(persistantPath+FILE_NAME);
			closeFile();
		}
		private void openFile()
		{
			playerFileObj =File.Open(persistantPath+FILE_NAME,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.ReadWrite);
			
		}
		private void closeFile()
		{
			playerFileObj.Close();
		}
		
		
		public void InserToFile(GameStats statsObj)
		{
			openFile();
			storetoFile(statsObj);
			closeFile();
		}
		
		/// <summary>
		/// Returns null both when the file is missing and when its contents cannot be deserialized.
		/// </summary>
		public GameStats fetchStats()
		{
			if(!File.Exists(persistantPath+FILE_NAME))
			{
				return null;
			}
			GameStats gameStats =null;
			openFile();
			BinaryFormatter bF = new BinaryFormatter();

			// An empty file, as left by the constructor, throws SerializationException here; it is
			// logged as a warning and gameStats stays null.
			try{
				gameStats =(GameStats)bF.Deserialize(playerFileObj);
			}
			catch(SerializationException e)
			{
				Debug.LogWarning("nothing to deserialize: "+ e);
			}
			closeFile();
			return gameStats;
		}
		
		
	}
	
	/// <summary>
	/// Same save and load flow as FileManager, for GameStatsPartII in its own file.
	/// </summary>
	public class FileManagerPartII 
	{
		private FileStream playerFileObj;
		private String persistantPath=Application.persistentDataPath;
		private String FILE_NAME="/ThunderRiderSaveII.dat";
		
		public  FileManagerPartII()
		{
			if(File.Exists(persistantPath+FILE_NAME))
			{
			}
			else
			{
				createFile();
			}
			
		}
		
		private static FileManagerPartII instance =null;
		public static FileManagerPartII getInstance()
		{
			
			if (instance == null)
			{
				instance = new FileManagerPartII();
			}
			return instance;
		}
		
		private void storetoFile(GameStatsPartII statsObj)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(playerFileObj,statsObj);			
			
		}
		
		private void createFile()
		{
			playerFileObj =File.Create(persistantPath+FILE_NAME);
			closeFile();
		}
		private void openFile()
		{
			playerFileObj =File.Open(persistantPath+FILE_NAME,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.ReadWrite);
			
		}
		private void closeFile()
		{
			playerFileObj.Close();
		}

		public void InserToFile(GameStatsPartII statsObj)
		{
			openFile();
			storetoFile(statsObj);
			closeFile();
		}
		
		public GameStatsPartII fetchStats()
		{
			if(!File.Exists(persistantPath+FILE_NAME))
			{
				return null;
			}
			GameStatsPartII gameStats =null;
			openFile();
			BinaryFormatter bF = new BinaryFormatter();
			
			try{
				gameStats =(GameStatsPartII)bF.Deserialize(playerFileObj);
			}
			catch(SerializationException e)
			{
				Debug.LogWarning("nothing to deserialize: "+ e);
			}
			closeFile();
			return gameStats;
		}		
	}

	/// <summary>
	/// Same flow again, for GameStatsPartIII in a third file.
	/// </summary>
	public class FileManagerPartIII
	{
		private FileStream playerFileObj;
		private String persistantPath=Application.persistentDataPath;
		private String FILE_NAME="/ThunderRiderSaveIII.dat";
		
		public  FileManagerPartIII()
		{
			if(File.Exists(persistantPath+FILE_NAME))
			{
			}
			else
			{
				createFile();
			}
			
		}
		
		private static FileManagerPartIII instance =null;
		public static FileManagerPartIII getInstance()
		{
			
			if (instance == null)
			{
				instance = new FileManagerPartIII();
			}
			return instance;
		}
		
		private void storetoFile(GameStatsPartIII statsObj)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(playerFileObj,statsObj);			
			
		}
		
		private void createFile()
		{
			playerFileObj =File.Create(persistantPath+FILE_NAME);
			closeFile();
		}
		private void openFile()
		{
			playerFileObj =File.Open(persistantPath+FILE_NAME,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.ReadWrite);
			
		}
		private void closeFile()
		{
			playerFileObj.Close();
		}

		public void InserToFile(GameStatsPartIII statsObj)
		{
			openFile();
			storetoFile(statsObj);
			closeFile();
		}
		
		public GameStatsPartIII fetchStats()
		{
			if(!File.Exists(persistantPath+FILE_NAME))
			{
				return null;
			}
			GameStatsPartIII gameStats =null;
			openFile();
			BinaryFormatter bF = new BinaryFormatter();
			
			try{
				gameStats =(GameStatsPartIII)bF.Deserialize(playerFileObj);
			}
			catch(SerializationException e)
			{
				Debug.LogWarning("nothing to deserialize: "+ e);
			}
			closeFile();
			return gameStats;
		}		
	}
}
