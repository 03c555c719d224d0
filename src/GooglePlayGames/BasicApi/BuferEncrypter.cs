 
 /*
  * Delegate that maps an encrypt flag and a byte buffer to bytes.
  */
 namespace GooglePlayGames.BasicApi
 {
 	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
 }
