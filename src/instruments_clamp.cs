/*
 * While a press that began on this object is held, its animation advances toward the end at 5 clip
 * lengths per second. Whenever no button is down, it runs back to the start at the same rate. The
 * clip speed is 0, so only this code moves it.
 */
using UnityEngine;

public class instruments_clamp : MonoBehaviour
{
  private bool touched;

  public void Start()
  {
    animation["anim"].enabled = true;
    animation["anim"].weight = 1.0f;
    animation["anim"].speed = 0;
    animation["anim"].normalizedTime = 0;

    touched = false;
  }

  public void Update()
  {
    if(Input.GetMouseButton(0))
    {
      if(touched)
      {
        animation["anim"].normalizedTime += Time.deltaTime * 5;

        if(animation["anim"].normalizedTime > 1)
        {
          animation["anim"].normalizedTime = 1;
        }
      }
    }
    else
    {

      animation["anim"].normalizedTime -= Time.deltaTime * 5;

      if(animation["anim"].normalizedTime < 0)
      {
        animation["anim"].normalizedTime = 0;
      }

      touched = false;
    }
  }

  public void OnMouseDown()
  {
    this.touched = true;
  }
}
