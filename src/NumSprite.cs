/*
 * Shows a digit by swapping this object's sprite for the array entry at num.
 */
using UnityEngine;

public class NumSprite : MonoBehaviour
{
	[SerializeField] Sprite[] m_sprite = new Sprite[10];

	public void SetNumber(int num)
	{
		SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
		renderer.sprite = m_sprite[num];
	}

}
