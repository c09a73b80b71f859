/*
 * Adds nothing of its own; all behavior comes from I2BasePersistentStorage.
 */
using UnityEngine;

namespace I2.Loc
{
	public class I2CustomPersistentStorage : I2BasePersistentStorage
	{
	}
}
