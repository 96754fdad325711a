/*
 * Restores system-wide save data by reading a stream in one fixed order straight into static
 * fields and arrays of MyFormBase. The arrays must already be allocated, because their current
 * lengths decide how many values are read.
 */
namespace form {
	using UnityEngine;
	
	using bririlin.unity;
	using bririlin;
	
	public partial class GameForm : MyFormBase
	{
	    public static void  Deserialize_sys(java.io.InputStream var_is)
	    {
	        // Four ints, two volume ints and two strings come first; any shift in this order
	        // misaligns every later read.
	        MyFormBase.SaveVersion = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        MyFormBase.ResourceVersion = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        MyFormBase.KirokuLoad = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        MyFormBase.KidouKaisuu = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        MyFormBase.SoundVolume[0] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        MyFormBase.SoundVolume[1] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        MyFormBase.KirokuName[0] = bririlin.unity.util.StreamUtil.ReadString(var_is);
	        MyFormBase.KirokuName[1] = bririlin.unity.util.StreamUtil.ReadString(var_is);
	        int c = 0;
	        // Values are read in interleaved pairs, Suzi then Touroku for each index, so
	        // KirokuSuzi must be at least as long as KirokuTouroku.
	        for (; c < MyFormBase.KirokuTouroku.Length; c++)
	        {
	            MyFormBase.KirokuSuzi[c] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	            MyFormBase.KirokuTouroku[c] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        }
	        c = 0;
	        for (; c < MyFormBase.KirokuSyogoEnabled.Length; c++)
	        {
	            MyFormBase.KirokuSyogoEnabled[c] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        }
	        c = 0;
	        // Each block's count comes from its array's length, so resizing an array changes the
	        // expected stream layout.
	        for (; c < MyFormBase.KirokuThemaLevel.Length; c++)
	        {
	            MyFormBase.KirokuThemaLevel[c] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
	        }
	    }
	}
}
