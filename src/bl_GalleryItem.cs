/*
 * Drives one item of a UI gallery. GetInfo copies text, sprite, an info string and a click event
 * onto the item, gives its Reflection image a generated mask material or hides it, and starts the
 * item in its exit pose. Enter and exit animations are picked by which side of the viewport centre
 * the item sits on. Hover animation runs only while OnCenter is set. bl_UGFInfo bundles the same
 * icon, name, info and click event for the Inspector. The gallery manager and the rect transforms
 * are looked up on first use and cached.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Serializable data record. m_onClick starts as an empty event rather than null.
/// </summary>
[System.Serializable]
public class bl_UGFInfo
{
    public Sprite m_ItemIcon;
    public string m_ItemName = string.Empty;
    [TextArea(3, 10)]
    public string m_ItemInfo = string.Empty;
    [Header("onClick")]
    public Button.ButtonClickedEvent m_onClick = new Button.ButtonClickedEvent();
}

public class bl_GalleryItem : MonoBehaviour
{
    #region Public var
    /// <summary>
    /// Gates OnMouseEvent, so hover effects run only while this is true.
    /// </summary>
    [HideInInspector]
   public bool OnCenter = false;
   public Image Icon;
   public Text m_Text;
   public Image Reflection;
   public Texture MaskTextureReflective;
   public Texture MaskTextureShadown;
    #endregion

    #region Private Var
    private bl_GalleryManager mGalleryManager;
    private RectTransform m_Rect;
    private RectTransform m_ParentRect;
    [HideInInspector]
    public string m_InfoItem = string.Empty;
    [Header("Effects")]
    public UGFType m_Type = UGFType.Reflection;
    /// <summary>
    /// Replaced by the event passed to GetInfo. It starts empty.
    /// </summary>
    Button.ButtonClickedEvent events = new Button.ButtonClickedEvent();
    #endregion

    #region Properties
    /// <summary>
    /// Needs a GameObject named UGalleryManager to exist on first access. The result is cached
    /// after that.
    /// </summary>
    bl_GalleryManager m_Manager
    {
        get
        {
            if (mGalleryManager == null) { mGalleryManager = GameObject.Find("UGalleryManager").GetComponent<bl_GalleryManager>(); }
            return mGalleryManager;
        }
    }

    //this is for give effect on item, for example if the position is left, this turns to 0 and easing to 1
    public void CenterEvent(bool b)
    {
        // Without an Animation component, this logs an error and changes nothing.
        Animation anim = base.GetComponent<Animation>();
        if (anim == null) { Debug.LogError("This dont have Animation component"); return; } 
        // The clip name joins the state (Center or Exit) with the side (R or L). The Animation
        // therefore needs OnCenterR, OnCenterL, OnExitR and OnExitL, and each blends in over 0.2
        // s.
        if (b)
        { 
            if (isRightPosition)
            {
                anim.CrossFade("OnCenterR", 0.2f);
            }
            else
            {
                anim.CrossFade("OnCenterL", 0.2f);
            }
        }
        else
        {
            if (isRightPosition)
            {
                anim.CrossFade("OnExitR", 0.2f);
            }
            else
            {
                anim.CrossFade("OnExitL", 0.2f);
            }
        }
    }

    //this is for pass info from the main item to this counterpart when is created
    public void GetInfo(string t, Sprite ico, string info, Button.ButtonClickedEvent e)
    {
        m_Text.text = t;
        Icon.sprite = ico;
        m_InfoItem = info;
        events = e;
        // GetComponentInChildren also matches an Image on this object itself. If no material is
        // built, the Reflection object is hidden when one is assigned.
        if (m_Type != UGFType.Normal && Reflection != null && GetComponentInChildren<Image>() != null)
        {
            Reflection.material = CreateMaterial;
        }
        else
        {
            if (Reflection != null)
            {
                Reflection.gameObject.SetActive(false);
            }
        }
        // Puts every item into the exit pose for the side it currently occupies.
        CenterEvent(false);
    }


    //this loads the first level
    public void OpenFullWindow()
    {       
        // Loads the scene by the name "1", not by build index, through the legacy
        // Application.LoadLevel.
        Application.LoadLevel("1");
    }
    #endregion

    #region Components

    //true if is in the right of visual area
    bool isRightPosition
    {
        get
        {
            // Uses Camera.current when no camera is tagged MainCamera.
            Camera cc = Camera.main != null ? Camera.main : Camera.current;
            // Viewport x runs from 0 at the left edge to 1 at the right. An item at 0.6 counts as
            // right, and one at exactly 0.5 counts as left.
            return cc.WorldToViewportPoint(base.transform.position).x > 0.5;
        }
    }

    //When the mouse is over the item this play the animation around to it, the position only need to put manually in the inspector
    public void OnMouseEvent(bool e)
    {
        if (!OnCenter)
            return;
        Animation anim = base.GetComponent<Animation>();
        if (anim == null) { Debug.LogError("This dont have Animation component"); return; } 
        if (e)
        {
            // Entering plays Gradient forward from its current time.
            anim["Gradient"].speed = 1;
            anim.CrossFade("Gradient",0.25f);
        }
        else
        {
            // Played backwards from time 0, the clip would end at once. A clip that has not
            // started is first moved to its end, and speed -1 then rewinds it toward 0.
            if (anim["Gradient"].time == 0) { anim["Gradient"].time = anim["Gradient"].length; }            
            anim["Gradient"].speed = -1;
            anim.CrossFade("Gradient", 0.25f);
        }
    }

    //This create a material with the correct shader for the selected mask
    Material CreateMaterial
    {
        get
        {
            // GetInfo reads this getter only when m_Type is not Normal. Both shader sources
            // multiply the main texture by the _Alpha texture.
            string shader = string.Empty;
            if (m_Type == UGFType.Shadown)
            {
                //here is the input shader var
                shader = "Shader \"Separate Alpha Mask\" {" +
                "Properties { _MainTex (\"Base (RGB)\", 2D) = \"black\" {}" +
   "_Alpha (\"Alpha (A)\", 2D) = \"black\" {}" +
  "   } SubShader { Tags { \"RenderType\" = \"Transparent\" \"Queue\" = \"Transparent\"}   " +
"ZWrite Off  Blend SrcAlpha OneMinusSrcAlpha ColorMask RGB " +
  "Pass { SetTexture[_MainTex] {Combine texture}" +
  "SetTexture[_Alpha] {Combine previous * texture }}}}";
            }
            else if (m_Type == UGFType.Reflection)
            {
                //here is the reflection shader var
                shader = "Shader \"Separate Alpha Mask\" {" +
                "Properties {" + "_MainTex (\"Base (RGB) Trans (A)\", 2D) = \"white\" {}" +
                "_Alpha (\"Alpha (A)\", 2D) = \"white\" {} }" +
           "SubShader { Tags { \"RenderType\" = \"Transparent\" \"Queue\" = \"Transparent\"} " +
         " ZWrite Off Blend SrcAlpha OneMinusSrcAlpha ColorMask RGB " +
           "Pass { SetTexture[_MainTex] { Combine texture } " +
         "SetTexture[_Alpha] {  Combine previous * texture }}}}";
            }
            // Each read of this property builds a new material from the shader source.
            Material m = new Material(shader);
            // The mask is set only when the texture for the current type is assigned. Otherwise
            // _Alpha keeps its shader default: black for Shadown and white for Reflection.
            if (m_Type == UGFType.Reflection && MaskTextureReflective != null)
            {
                m.SetTexture("_Alpha", MaskTextureReflective);
            }
            else if (m_Type == UGFType.Shadown && MaskTextureShadown != null)
            {
                m.SetTexture("_Alpha", MaskTextureShadown);
            }
            // Needs Icon.sprite to be set, which GetInfo does just before it reads this property.
            m.SetTexture("_MainTex", Icon.sprite.texture);
            // A scale of -1 with an offset of 1 mirrors the texture horizontally, mapping u to 1 -
            // u. For example, u = 0.25 samples 0.75.
            m.SetTextureScale("_MainTex", new Vector2(-1, 1));
            m.SetTextureOffset("_MainTex", new Vector2(1, 0));
            m.color = (m_Type == UGFType.Reflection) ? Color.white : Color.black;
            return m;
        }
    }
     RectTransform mRect
    {
         get
         {
             // Looked up once and then cached.
             if (m_Rect == null) { m_Rect = GetComponent<RectTransform>(); }
             return m_Rect;
         }
     }
     RectTransform ParentRect
     {
         get
         {
             // GetComponent<Transform>() returns this same transform, so the result is the
             // parent's RectTransform, cached after the first read.
             if(m_ParentRect == null){m_ParentRect = transform.GetComponent<Transform>().parent.GetComponent<RectTransform>();}
             return m_ParentRect;
         }
     }
    #endregion
}
