/*
 * Holds an index, which Program sets to each car's position, 0 to 2.
 */
using UnityEngine;

public class SelectableElement : MonoBehaviour
{
	public int index;
}
