// Stand-in for OpenNETCF.Win32.Registry and RegistryKey of the OpenNETCF Smart Device Framework,
// which no package registry serves: the members Global and GameOptionsForm call, handed on to
// Microsoft.Win32.Registry (which Mono keeps on disk).
using System;

namespace OpenNETCF.Win32
{
	public class Registry
	{
		public static readonly RegistryKey LocalMachine = new RegistryKey(Microsoft.Win32.Registry.LocalMachine) ;
	}

	public class RegistryKey : IDisposable
	{
		private Microsoft.Win32.RegistryKey key ;

		internal RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key ;
		}

		public int ValueCount
		{
			get
			{
				return key.ValueCount ;
			}
		}

		public RegistryKey CreateSubKey(string subkey)
		{
			return new RegistryKey(key.CreateSubKey(subkey)) ;
		}

		public object GetValue(string name)
		{
			return key.GetValue(name) ;
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value) ;
		}

		public void DeleteValue(string name)
		{
			key.DeleteValue(name) ;
		}

		public void Close()
		{
			key.Close() ;
		}

		public void Dispose()
		{
			Close() ;
		}
	}
}
