/*
 * A _SimpleCreator subclass with no members; _GamePool registers it for Type.Dog.
 */
using UnityEngine;

public class _DogCreator : _SimpleCreator
{
	public _DogCreator()
	{
	}
}
