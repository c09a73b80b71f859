/*
 * Holds a start and an end transform set in the inspector; it has no behaviour.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SetCheckPoint : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public Transform start;

	public Transform end;
}
