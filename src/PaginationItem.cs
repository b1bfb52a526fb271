/*
 * Holds the two sprites a pagination dot switches between when selected.
 */
using UnityEngine;

public class PaginationItem : MonoBehaviour {

	public Sprite normalSprite;
	public Sprite activeSprite;

}
