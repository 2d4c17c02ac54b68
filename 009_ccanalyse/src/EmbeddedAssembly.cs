/*
 * Loads assemblies stored as embedded resources of the executing assembly and caches them by full
 * name, so a resolve handler can fetch them through Get. Load first tries to load the resource
 * bytes directly in memory. If that throws, it writes the bytes to a file in the temp folder and
 * loads from that path. The file is reused when its SHA1 hash already matches the bytes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;


public class EmbeddedAssembly
{

	/// <summary>
	/// Keyed by Assembly.FullName and created on the first Load, so Get returns null until
	/// something has been loaded.
	/// </summary>
	static Dictionary<string, Assembly> _dic;

	public static void Load(string embeddedResource, string fileName)
	{
		if (_dic == null)
			_dic = new Dictionary<string, Assembly>();

		byte[] ba = null;
		Assembly asm = null;

		using (var stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResource))
		{
			if (stm == null)
				throw new Exception(embeddedResource + " is not found in Embedded Resources.");

			ba = new byte[(int)stm.Length];
			stm.Read(ba, 0, (int)stm.Length);

			try
			{
				asm = Assembly.Load(ba);
				// Dictionary.Add throws on a duplicate full name, and inside this try that
				// exception is swallowed too, sending control on to the temp-file path.
				_dic.Add(asm.FullName, asm);

				return;
			}
			catch
			{
				//nix tuen weitermachen
			}
		}

		//Calculate the hash of the temp file.									
		bool flag = false;
		string path = "";
		using (SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
		{
			string hash1 = BitConverter.ToString(sha1.ComputeHash(ba)).Replace("-", string.Empty);

			path = System.IO.Path.GetTempPath() + fileName;

			if (System.IO.File.Exists(path))
			{
				byte[] file = System.IO.File.ReadAllBytes(path);
				string hash2 = BitConverter.ToString(sha1.ComputeHash(file)).Replace("-", string.Empty);
				if (hash1 == hash2)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
			}
			else
			{
				flag = false;
			}

		}

		// The temp file is rewritten only when it is missing or its SHA1 differs from the resource
		// bytes.
		if (!flag)
		{
			System.IO.File.WriteAllBytes(path, ba);
		}


		asm = Assembly.LoadFile(path);
		_dic.Add(asm.FullName, asm);



	}

	public static Assembly Get(string assemblyFullName)
	{
		if (_dic == null || _dic.Count == 0)
			return null;

		if (_dic.ContainsKey(assemblyFullName))
			return _dic[assemblyFullName];

		return null;
	}

}
