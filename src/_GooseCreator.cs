/*
 * A _SimpleCreator subclass with no members, registered under Type.Gooose.
 */
using UnityEngine;

public class _GooseCreator : _SimpleCreator
{
	public _GooseCreator()
	{
	}
}
