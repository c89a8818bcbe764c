/*
 * On each short tap that starts on this object, plays its animation to one end, then the other on
 * the next tap. OnMouseDown arms a timer, Update counts the time held, and a release under 0.25 s
 * starts playback. The clip is driven by hand at speed 0 and crosses in 0.2 s.
 */
using UnityEngine;

public class instruments_cangrejo : MonoBehaviour
{
  private bool touched;
  private bool play;
  private int play_dir;
  private float timer;

  public void Start()
  {
    animation["anim"].enabled = true;
    animation["anim"].weight = 1.0f;
    animation["anim"].speed = 0;
    animation["anim"].normalizedTime = 0;

    touched = false;
    play_dir = 1;
    // Infinity means no tap is pending, so releases that did not start on this object never count.
    timer = Mathf.Infinity;

    play = false;
  }

  public void Update()
  {
    if(Input.GetMouseButton(0))
    {
      if(touched)
      {
        timer += Time.deltaTime;
      }
    }
    else
    {
      if(timer < 0.25f)
      {
        play = true;
      }

      timer = Mathf.Infinity;
      touched = false;
    }

    if(play)
    {
      animation["anim"].normalizedTime += Time.deltaTime * play_dir * 5;

      if(animation["anim"].normalizedTime <= 0)
      {
        animation["anim"].normalizedTime = 0;
        play = false;
        play_dir = 1;
      }

      if(animation["anim"].normalizedTime >= 1)
      {
        animation["anim"].normalizedTime = 1;
        play = false;
        play_dir = -1;
      }
    }
  }

  public void OnMouseDown()
  {
    this.touched = true;
    this.timer = 0;
  }
}
