/*
 * Shows a scrollable text page read from a text resource, and opens any image on it in a
 * full-screen viewer that can zoom and pan. Start parses the resource into three parts: a title,
 * an ordered list of text and image entries, and a list of references. The title is passed to the
 * interface object. Each frame, Update turns mouse and touch input into a scroll offset, or into
 * an image position and zoom. OnGUI draws the active mode in a layout chosen by screen
 * orientation. An image button only records the hit and resets the viewer; Update opens image mode
 * once the press ends as a short tap.
 */
using System;

using UnityEngine;

/// <summary>
/// Page shows the scrolling text; Image shows one picture in the zoom viewer.
/// </summary>
enum mode_options {Page, Image};

public class info_reader : MonoBehaviour
{
  /// <summary>
  /// Name of the text resource loaded with Resources.Load; its first line becomes the title.
  /// </summary>
  public string resource_file;
  /// <summary>
  /// Chooses the Spanish or the English heading drawn above the references.
  /// </summary>
  public bool language_spanish;

  public GameObject interface_o;
  /// <summary>
  /// Looked up on the linked objects in Start: interface_sc receives the title and font_resizer_sc
  /// supplies the font scale multiplier.
  /// </summary>
  private interface_ios interface_sc;

  public GameObject font_resizer_o;
  private font_resizer font_resizer_sc;

  private string title;
  /// <summary>
  /// Parallel to objects: 0 marks a text line and 1 an image resource name, stored boxed and read
  /// back with an int cast.
  /// </summary>
  private UnityScript.Lang.Array object_types;
  private UnityScript.Lang.Array objects;
  /// <summary>
  /// Every line after the /references marker, drawn as plain labels at the end of the page.
  /// </summary>
  private UnityScript.Lang.Array references;

  /// <summary>
  /// Offset fed to the GUILayout scroll view; Update adds d_y to its y and OnGUI stores what the
  /// scroll view returns.
  /// </summary>
  private Vector2 scrollPosition;
  /// <summary>
  /// prev_y and d_y are the last pointer y and its change per frame; acc_y is the total distance
  /// moved during the current press, and timer_click is its duration.
  /// </summary>
  private float prev_y;
  private float d_y;
  private float acc_y;
  private bool first_click;
  private float timer_click;

  public GUISkin skin_text;
  public GUISkin skin_title;
  public GUISkin skin_image;
  public GUISkin skin_image_panel;
  public GUISkin skin_back_button;
  public GUISkin skin_line;
  public GUISkin skin_reference;

  /// <summary>
  /// Set by an image button during OnGUI; Update reads it on release to decide whether to open
  /// image mode.
  /// </summary>
  private bool clicked;
  private string image_clicked;
  /// <summary>
  /// Viewer state: scale_acc is the zoom factor, kept between 1 and 10. i_x, i_y, i_w, i_h are the
  /// drawn image rectangle in pixels, i_dx, i_dy the pan per frame, and c_x, c_y the point that
  /// zoom is anchored to.
  /// </summary>
  private float scale_acc;
  private float i_prev_x;
  private float i_prev_y;
  private float i_dx;
  private float i_dy;
  private float i_dx_acc;
  private float i_dy_acc;
  /// <summary>
  /// i_first_click skips the delta on the first frame of a drag; i_first_click_dt lets a gesture
  /// fix the zoom anchor only once. Both are rearmed on release.
  /// </summary>
  private bool i_first_click;
  private bool i_first_click_dt;
  private float c_x;
  private float c_y;
  private float i_x;
  private float i_y;
  private float i_w;
  private float i_h;

  private mode_options mode;

  public void Start()
  {
    TextAsset asset;
    String input;

    bool first;
    bool isRef;
    int i;

    // The first line of the file is taken as the title whatever it contains.
    first = true;

    object_types = new UnityScript.Lang.Array();
    objects = new UnityScript.Lang.Array();
    references = new UnityScript.Lang.Array();

    isRef = false;

    asset = (TextAsset) Resources.Load(resource_file, typeof(TextAsset));
    input = asset.text;

    // Windows line endings leave a carriage return on each piece, removed below; a final newline
    // yields an empty last line, stored like any other.
    String[] split = input.Split(new Char [] {'\n'});
    for(i = 0; i < split.Length; i++)
    {
      String lineString = split[i];
      lineString = lineString.Replace("\n", string.Empty);
      lineString = lineString.Replace("\r", string.Empty);

      if(first)
      {
        this.title = lineString;
        first = false;
        continue;
      }

      // The marker line itself is dropped, and every later line, image markers included, goes to
      // references.
      if(lineString.Length >= 11 && lineString.Substring(0,11) == "/references")
      {
        isRef = true;
        continue;
      }

      if(isRef)
      {
        references.Add(lineString);
        continue;
      }

      // The marker and every closing brace are removed, leaving the resource name: /image{fig1} is
      // stored as fig1 with type 1.
      if(lineString.Length >= 7 && lineString.Substring(0,7) == "/image{")
      {
        lineString = lineString.Replace("/image{", string.Empty);
        lineString = lineString.Replace("}", string.Empty);
        object_types.Add(1);
      }
      else
      {
        object_types.Add(0);
      }
      objects.Add(lineString);
    }

    // The title is handed to the interface here; both linked objects must carry these components.
    interface_sc = (interface_ios) this.interface_o.GetComponent(typeof(interface_ios));
    interface_sc.titulo = this.title;

    font_resizer_sc = (font_resizer) this.font_resizer_o.GetComponent(typeof(font_resizer));

    // Resets input state and sizes the viewer to the screen before the first frame.
    this.first_click = true;
    this.prev_y = 0;
    this.timer_click = 0;
    this.clicked = false;
    this.image_clicked = string.Empty;
    this.mode = mode_options.Page;

    InitializeImageMode();
  }

    void Update ()
    {
    float d_i;
    Vector2 prev_touch_vector;
    Vector2 touch_vector;
    Vector2 center;

    float fraction_x;
    float fraction_y;

    float mm_x;
    float mm_y;

    if(this.mode == mode_options.Page)
    {
      // Page mode keeps the interface and font resizer visible; image mode hides them.
      if(!this.interface_o.activeSelf)
      {
        this.interface_o.SetActive(true);
        this.font_resizer_o.SetActive(true);
      }
      if(Input.GetMouseButton(0))
      {
        if(this.first_click)
        {
          this.first_click = false;
          // A new press is timed and measured from zero; both are kept after the release, since an
          // image button reports its hit in the GUI pass that follows the release frame's Update.
          this.timer_click = 0;
          this.acc_y = 0;
        }
        else
        {
          // Mouse y grows upward, so dragging up increases the scroll offset and the content moves
          // with the pointer.
          this.d_y = Input.mousePosition.y - this.prev_y;
          this.acc_y += Mathf.Abs(this.d_y);
        }
        this.prev_y = Input.mousePosition.y;
        this.timer_click += Time.deltaTime;
      }
      else
      {
        this.first_click = true;
        // After release, d_y is still applied and shrinks by 10% per frame, which gives the scroll
        // its inertia.
        this.d_y *= 0.9f;
        // The viewer opens only if the press moved less than 2.5% of the screen height in total
        // and lasted under 0.25 s. On a 1000-pixel-high screen that is under 25 pixels, so a
        // scroll that starts on an image does not open it.
        if(clicked && Mathf.Abs(this.acc_y / Screen.height) < 0.025f && this.timer_click < 0.25f)
          this.mode = mode_options.Image;
        // Cleared on each frame without a press, so a hit counts only in the first Update after
        // it.
        this.clicked = false;
      }

      this.scrollPosition.y += this.d_y;
    }
    else
    {
      if(this.interface_o.activeSelf)
      {
        this.interface_o.SetActive(false);
        this.font_resizer_o.SetActive(false);
      }

      // Escape leaves the viewer; the interface is shown again on the next page-mode frame.
      if(Input.GetKeyUp(KeyCode.Escape))
      {
        this.mode = mode_options.Page;
      }

      // Pinch compares the distance between the two touches now and one frame earlier (position
      // minus deltaPosition). Only the sign is used, so zoom changes at a fixed 5 per second while
      // the fingers move apart or together.
      if(Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
      {
        prev_touch_vector = Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
        touch_vector = Input.GetTouch(0).position - Input.GetTouch(1).position;
        center = new Vector2((Input.GetTouch(0).position.x + Input.GetTouch(1).position.x) / 2, (Input.GetTouch(0).position.y + Input.GetTouch(1).position.y) / 2);

        d_i = touch_vector.magnitude - prev_touch_vector.magnitude;

        if(d_i < 0)
        {
          this.scale_acc -= Time.deltaTime * 5;
          if(this.i_first_click_dt == true)
          {
            // The midpoint at the start of the gesture stays the zoom anchor until input is
            // released.
            this.c_x = center.x;
            this.c_y = center.y;
            this.i_first_click_dt = false;
          }
        }

        if(d_i > 0)
        {
          this.scale_acc += Time.deltaTime * 5;
          if(this.i_first_click_dt == true)
          {
            this.c_x = center.x;
            this.c_y = center.y;
            this.i_first_click_dt = false;
          }
        }
      }

      // Minus keys zoom out about the screen centre and move the anchor there on every frame they
      // are held.
      if(Input.GetKey(KeyCode.KeypadMinus) || Input.GetKey(KeyCode.Minus))
      {
        this.scale_acc -= Time.deltaTime * 5;
        this.c_x = Screen.width * 0.5f;
        this.c_y = Screen.height * 0.5f;
        this.i_first_click_dt = false;
      }

      // Plus keys zoom in at the same rate, but move the anchor to the screen centre only if no
      // anchor has been fixed since the last release.
      if(Input.GetKey(KeyCode.KeypadPlus) || Input.GetKey(KeyCode.Plus))
      {
        this.scale_acc += Time.deltaTime * 5;
        if(this.i_first_click_dt == true)
        {
          this.c_x = Screen.width * 0.5f;
          this.c_y = Screen.height * 0.5f;
          this.i_first_click_dt = false;
        }
      }

      if(Input.GetMouseButton(0) && Input.touchCount < 2)
      {
        if(this.i_first_click)
        {
          this.i_first_click = false;
        }
        else
        {
          this.i_dx = Input.mousePosition.x - this.i_prev_x;
          // Vertical pan is inverted because GUI y grows downward while mouse y grows upward.
          this.i_dy = this.i_prev_y - Input.mousePosition.y;
        }
        this.i_prev_x = Input.mousePosition.x;
        this.i_prev_y = Input.mousePosition.y;
      }
      else
      {
        if(Input.GetMouseButton(0) && Input.touchCount >= 2)
        {
          // Pan stops while two touches are down, so a pinch does not also drag.
          this.i_dx = 0;
          this.i_dy = 0;
        }
        else
        {
          this.i_first_click = true;
          this.i_first_click_dt = true;
          // After release the pan continues and shrinks by 10% per frame.
          this.i_dx *= 0.9f;
          this.i_dy *= 0.9f;
        }
      }

      // Zoom is bounded to between 1 and 10 times the screen size.
      if(this.scale_acc < 1)
        this.scale_acc = 1;
      if(this.scale_acc > 10)
        this.scale_acc = 10;

      // Finds where the anchor falls in the old rectangle as a fraction, resizes, then shifts so
      // the same fraction lies under the anchor. For example, on an 800-wide screen with i_x 0,
      // i_w 800 and c_x 400, the fraction is 0.5. At scale 2, i_w becomes 1600 and mm_x 800, so
      // i_x moves by 400 - 800 to -400.
      fraction_x = (this.c_x - this.i_x) / this.i_w;
      fraction_y = (this.c_y - this.i_y) / this.i_h;

      this.i_w = Screen.width * this.scale_acc;
      this.i_h = Screen.height * this.scale_acc;

      mm_x = this.i_w * fraction_x + this.i_x;
      mm_y = this.i_h * fraction_y + this.i_y;

      this.i_x += this.c_x - mm_x;
      this.i_y += this.c_y - mm_y;

      // Pan is applied after the zoom correction.
      this.i_x += this.i_dx;
      this.i_y += this.i_dy;

      // Keeps the image covering the screen: the left and top edges stay at or left of and above
      // 0, and the right and bottom edges stay at or past the screen edges. At scale 1 this pins
      // the image at 0, 0.
      if(this.i_x > 0)
        this.i_x = 0;
      if(this.i_y > 0)
        this.i_y = 0;

      if(this.i_x < Screen.width - i_w)
        this.i_x = Screen.width - i_w;
      if(this.i_y < Screen.height - i_h)
        this.i_y = Screen.height - i_h;
    }
  }

  void OnGUI ()
  {
    // Orientation is checked on every GUI pass, so rotating the device switches layouts at once.
    if (Screen.width > Screen.height)
      DrawLandscape();
    else
      DrawPortrait();
  }

  public void DrawLandscape()
  {
    int i = 0;
    Texture2D texture;
    float left;
    float size;
    float top;
    float height;
    string line;

    if(this.mode == mode_options.Page)
    {
      // The scroll area leaves 13% of the screen height free at the top and at the bottom.
      GUILayout.BeginArea(new Rect(0, Screen.height * 0.13f, Screen.width, Screen.height - Screen.height * 0.13f * 2));
      // The scroll bars have no style; scrolling is driven by the offset that Update adjusts.
      this.scrollPosition = GUILayout.BeginScrollView(this.scrollPosition, GUIStyle.none, GUIStyle.none);
      for(i = 0; i < this.objects.length; i++)
      {
        if((int) this.object_types[i] == 0)
        {
          line = this.objects[i] as string;
          // Lines of the form /title{...} lose the marker and every brace and use the title skin;
          // other lines use the text skin. Font size follows screen width times the font scale.
          if(line.Length > 7 && line.Substring(0,7) == "/title{")
          {
            line = line.Replace("/title{", string.Empty);
            line = line.Replace("}", string.Empty);
            this.skin_title.label.fontSize = (int) (Screen.width * 0.02f * font_resizer_sc.scale);
            GUI.skin = skin_title;
          }
          else
          {
            this.skin_text.label.fontSize = (int) (Screen.width * 0.02f * font_resizer_sc.scale);
            GUI.skin = skin_text;
          }
          // Side padding of 2.5% of the width is written into whichever skin was just selected.
          GUI.skin.label.padding.left = (int) (Screen.width * 0.025f);
          GUI.skin.label.padding.right = (int) (Screen.width * 0.025f);
          GUILayout.Label(line);
        }
        else
        {
          // Images always span the full screen width; their height is derived from a reference
          // size of 75% of the width.
          size = Screen.width * 0.75f;
          GUI.skin = skin_image;
          GUI.skin.button.padding.left = 0;
          GUI.skin.button.padding.right = 0;
          // The texture is loaded by name on each GUI pass.
          texture = (Texture2D) Resources.Load(this.objects[i] as string, typeof(Texture2D));
          // A wide texture wider than size gets height size / width * height: 1200x600 on a
          // 1000-wide screen gives size 750 and height 375. A tall texture taller than size gets
          // height size, and smaller textures keep their own height.
          if(texture.width > texture.height)
          {
            if(texture.width > size)
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(size / texture.width * texture.height)))
              {
                // Marks the hit and resets the viewer; Update decides on release whether the press
                // was a tap.
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
            else
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(texture.height)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
          }
          else
          {
            if(texture.height > size)
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(size)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
            else
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(texture.height)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
          }
        }
      }
      // A 1-pixel rule, a blank line and a heading in the chosen language appear only when there
      // are references.
      if(this.references.length > 0)
      {
        GUI.skin = skin_line;
        GUI.skin.box.margin.left = (int) (Screen.width * 0.025f);
        GUI.skin.box.margin.right = (int) (Screen.width * 0.025f);
        GUILayout.Box(" ", GUILayout.Width(Screen.width - 2 * Screen.width * 0.025f), GUILayout.Height(1));
        GUI.skin = skin_title;
        GUI.skin.label.fontSize = (int) (Screen.width * 0.02f * font_resizer_sc.scale);
        GUI.skin.label.padding.left = (int) (Screen.width * 0.025f);
        GUI.skin.label.padding.right = (int) (Screen.width * 0.025f);
        GUILayout.Label(" ");
        if(this.language_spanish)
          GUILayout.Label("Referencias");
        else
          GUILayout.Label("References");
      }
      // References use a smaller font factor of 0.017.
      GUI.skin = skin_reference;
      GUI.skin.label.fontSize = (int) (Screen.width * 0.017f * font_resizer_sc.scale);
      GUI.skin.label.padding.left = (int) (Screen.width * 0.025f);
      GUI.skin.label.padding.right = (int) (Screen.width * 0.025f);
      for(i = 0; i < this.references.length; i++)
      {
        line = this.references[i] as string;
        GUILayout.Label(line);
      }
      GUILayout.EndScrollView();
      GUILayout.EndArea();
    }
    else
    {
      // Draws a panel box and the texture scaled to fit inside the rectangle Update computes,
      // keeping the texture's aspect ratio.
      GUI.skin = this.skin_image_panel;

      texture = (Texture2D) Resources.Load(this.image_clicked, typeof(Texture2D));
      GUI.Box(new Rect(this.i_x, this.i_y, this.i_w, this.i_h), string.Empty);
      GUI.DrawTexture(new Rect(this.i_x, this.i_y, this.i_w, this.i_h), texture, ScaleMode.ScaleToFit, true);

      // Square back button at the bottom-left, inset 2% of the width and sized 5% of the width. It
      // returns to page mode with the scroll offset unchanged.
      GUI.skin = skin_back_button;
      left = Screen.width * 0.02f;
      size = Screen.width * 0.05f;
      height = size;
      top = Screen.height - height - Screen.width * 0.02f;
      if(GUI.Button(new Rect(left, top, size, height), string.Empty))
        this.mode = mode_options.Page;
    }
  }

  /// <summary>
  /// Same as DrawLandscape, except that font sizes and the back button scale with screen height and
  /// the top and bottom margins with width. In both layouts, font and button follow the longer side
  /// and the margins follow the shorter side.
  /// </summary>
  public void DrawPortrait()
  {
    int i = 0;
    Texture2D texture;
    float left;
    float size;
    float top;
    float height;
    string line;

    if(this.mode == mode_options.Page)
    {
      GUILayout.BeginArea(new Rect(0, Screen.width * 0.13f, Screen.width, Screen.height - Screen.width * 0.13f * 2));
      this.scrollPosition = GUILayout.BeginScrollView(this.scrollPosition, GUIStyle.none, GUIStyle.none);
      for(i = 0; i < this.objects.length; i++)
      {
        if((int) this.object_types[i] == 0)
        {
          line = this.objects[i] as string;
          if(line.Length > 7 && line.Substring(0,7) == "/title{")
          {
            line = line.Replace("/title{", string.Empty);
            line = line.Replace("}", string.Empty);
            this.skin_title.label.fontSize = (int) (Screen.height * 0.02f * font_resizer_sc.scale);
            GUI.skin = skin_title;
          }
          else
          {
            this.skin_text.label.fontSize = (int) (Screen.height * 0.02f * font_resizer_sc.scale);
            GUI.skin = skin_text;
          }
          GUI.skin.label.padding.left = (int) (Screen.width * 0.025f);
          GUI.skin.label.padding.right = (int) (Screen.width * 0.025f);
          GUILayout.Label(line);
        }
        else
        {
          size = Screen.width * 0.75f;
          GUI.skin = skin_image;
          GUI.skin.button.padding.left = 0;
          GUI.skin.button.padding.right = 0;
          texture = (Texture2D) Resources.Load(this.objects[i] as string, typeof(Texture2D));
          if(texture.width > texture.height)
          {
            if(texture.width > size)
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(size / texture.width * texture.height)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
            else
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(texture.height)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
          }
          else
          {
            if(texture.height > size)
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(size)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
            else
            {
              if(GUILayout.Button(texture, GUILayout.Width(Screen.width), GUILayout.Height(texture.height)))
              {
                this.clicked = true;
                this.image_clicked = this.objects[i] as string;
                InitializeImageMode();
              }
            }
          }
        }
      }
      if(this.references.length > 0)
      {
        GUI.skin = skin_line;
        GUI.skin.box.margin.left = (int) (Screen.width * 0.025f);
        GUI.skin.box.margin.right = (int) (Screen.width * 0.025f);
        GUILayout.Box(" ", GUILayout.Width(Screen.width - 2 * Screen.width * 0.025f), GUILayout.Height(1));
        GUI.skin = skin_title;
        GUI.skin.label.fontSize = (int) (Screen.height * 0.02f * font_resizer_sc.scale);
        GUI.skin.label.padding.left = (int) (Screen.width * 0.025f);
        GUI.skin.label.padding.right = (int) (Screen.width * 0.025f);
        GUILayout.Label(" ");
        if(this.language_spanish)
          GUILayout.Label("Referencias");
        else
          GUILayout.Label("References");
      }
      GUI.skin = skin_reference;
      GUI.skin.label.fontSize = (int) (Screen.height * 0.017f * font_resizer_sc.scale);
      GUI.skin.label.padding.left = (int) (Screen.width * 0.025f);
      GUI.skin.label.padding.right = (int) (Screen.width * 0.025f);
      for(i = 0; i < this.references.length; i++)
      {
        line = this.references[i] as string;
        GUILayout.Label(line);
      }
      GUILayout.EndScrollView();
      GUILayout.EndArea();
    }
    else
    {
      GUI.skin = this.skin_image_panel;

      texture = (Texture2D) Resources.Load(this.image_clicked, typeof(Texture2D));
      GUI.Box(new Rect(this.i_x, this.i_y, this.i_w, this.i_h), string.Empty);
      GUI.DrawTexture(new Rect(this.i_x, this.i_y, this.i_w, this.i_h), texture, ScaleMode.ScaleToFit, true);

      GUI.skin = skin_back_button;
      left = Screen.width * 0.02f;
      size = Screen.height * 0.05f;
      height = size;
      top = Screen.height - height - Screen.width * 0.02f;
      if(GUI.Button(new Rect(left, top, size, height), string.Empty))
        this.mode = mode_options.Page;
    }
  }

  /// <summary>
  /// Returns the viewer to 1x zoom filling the screen from the top-left, clears pan motion and
  /// rearms the gesture flags. Called from Start and from every image button hit.
  /// </summary>
  public void InitializeImageMode()
  {
    this.scale_acc = 1;
    this.i_first_click = true;
    this.i_first_click_dt = true;
    this.i_dx = 0;
    this.i_dy = 0;
    this.i_dx_acc = 0;
    this.i_dy_acc = 0;

    this.i_x = 0;
    this.i_y = 0;

    this.i_w = Screen.width;
    this.i_h = Screen.height;
  }
}
