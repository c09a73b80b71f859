/*
 * Supplies global parameter values by name, mapping two fixed names to fixed strings.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
    public class GlobalParametersExample : RegisterGlobalParameters
    {
		//--[ Methods ]----------------------------------------------
		public override string GetParameterValue( string ParamName )
		{
			switch (ParamName)
			{
				case "Parameter1": return "Value 1";
				case "Parameter2": return "Value 2";
			}
			// Any other name yields null.
			return null;
		}
	}
}
