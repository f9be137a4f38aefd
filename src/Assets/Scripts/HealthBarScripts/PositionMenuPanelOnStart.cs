/*
 * Moves this object's RectTransform to a fixed anchored position once, on Awake.
 */
using UnityEngine;
public class PositionMenuPanelOnStart : MonoBehaviour
{
  void Awake()
  {
  RectTransform panel = transform.GetComponent<RectTransform>();
  panel.anchoredPosition = new Vector2(0.5f, -454.5f);
  
  }
}
