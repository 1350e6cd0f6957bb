/*
 * Drives the reel canvas material. Per-reel blur and alpha values are packed into one row of the
 * material's _BlurTex texture, and a small state machine fades between a blur shader and an alpha
 * shader. Callers set blur with SetBlur and switch modes with SetBlurMode or SetAlphaMode. Update
 * then steps the fade magnitude and uploads changed values to the texture at most once per frame.
 * The per-reel lists are sized in Start from the game's reel count, so index-based calls work only
 * after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReelCanvas : MonoBehaviour {

	/// <summary>
	/// Static handle to the live instance, set in Awake and cleared in OnDestroy; only the most
	/// recently awakened instance is reachable through it.
	/// </summary>
	public static ReelCanvas The;

    public GameObject mGuiRoot;
    public GameObject	mColumns;
    public GameObject   mCanvasBehind;
	
    /// <summary>
    /// Per-reel values written into the red channel of _BlurTex; entry i belongs to reel i.
    /// </summary>
    private List<float>     mBlurColors = new List<float>();
    /// <summary>
    /// Per-reel values written into the green channel, where 1 is fully visible and 0 is faded out.
    /// </summary>
    private List<float>     mAlphaColors = new List<float>();

    public Material			mMat;
    public float            mSinTime;
    
    /// <summary>
    /// Dirty flag: the next Update writes every reel value into the texture and clears it, so many
    /// SetBlur calls in one frame cost a single Apply.
    /// </summary>
    public bool             mTextureChange = false;

    /// <summary>
    /// TO_ states move mFadeMag each frame and switch to their resting state once it passes 0 or 1.
    /// The COLUMN states fade only mAlphaReelIndex; the others fade every reel plus the mColumns
    /// material.
    /// </summary>
    public enum CanvasState
    {
        BLUR = 0,
        TO_COLUMN_ALPHA,
        COLUMN_ALPHA,
        TO_BLUR_FROM_COLUMN_ALPHA,
        TO_ALPHA,
        ALPHA,
        TO_BLUR_FROM_ALPHA
    }

    public Texture2D mBlurTexture;

    private Shader  mBlurShader;
    private Shader  mAlphaShader;

    /// <summary>
    /// Kept within 0..1 and moved by 3 per second, so a full fade takes about a third of a second,
    /// roughly 20 frames at 60 fps.
    /// </summary>
    private float   mFadeMag = 1.0f;

    public CanvasState mState = CanvasState.BLUR;

    public int      mAlphaReelIndex = 0;

    public Vector2  mNGUIMiddlePos;
    public Vector2  mNGUISize;

	public float	mNGUIScaleConversion = 500.0f;

    public bool     mFadeUpDown = false;

	void OnDestroy()
	{
		The = null;
	}

	void Awake () 
	{
		The = this;
        InitNGUIStuff();
	}
	
	// Use this for initialization
	void Start () {

        if (mFadeUpDown == false)
        {
            // Six reels need the _SIX shader variant; any other count uses the default one.
            if (DGame.mInstance.mReels.Count == 6)
            {
                mBlurShader = Shader.Find("ReelBlurA_SIX");
            }
            else
            {
                mBlurShader = Shader.Find("ReelBlurA");
            }

            mAlphaShader = Shader.Find("Unlit - Transparent Colored");
        }
        else
        {
            if (DGame.mInstance.mReels.Count == 6)
            {
                mBlurShader = Shader.Find("Fade_ReelBlurA_SIX");
            }
            else
            {
                mBlurShader = Shader.Find("Fade_ReelBlurA");
            }

            // With fade shaders one shader serves both modes, so the shader swaps elsewhere do
            // nothing.
            mAlphaShader = mBlurShader;
        }

        mMat = GetComponent<Renderer>().material;
        
        // This is the texture the material samples, so pixels written to it in Update change what
        // the reels render.
        mBlurTexture = mMat.GetTexture("_BlurTex") as Texture2D;

        // One entry per reel, starting with blur off and fully opaque.
        for( int i = 0; i < DGame.mInstance.mReels.Count; ++i )
        {
            mBlurColors.Add(0.0f);
            mAlphaColors.Add(1.0f);
        }

        // Forces the first Update to upload these initial values.
        mTextureChange = true;

        mMat.shader = mBlurShader;

        mState = CanvasState.BLUR;
    }
	
	// Update is called once per frame
	void Update () {
        int i;

        if (mTextureChange == true)
        {
            Color color = Color.black;

            // Reel i owns pixel column i on row 1; blue stays 0 and alpha stays 1 from
            // Color.black.
            for (i = 0; i < mBlurColors.Count; ++i)
            {
                color.r = mBlurColors[i];
                color.g = mAlphaColors[i];

                mBlurTexture.SetPixel(i, 1, color);
            }

            // Apply uploads the pixel changes to the GPU; without it SetPixel has no visible
            // effect.
            mBlurTexture.Apply();

            mTextureChange = false;
        }

        if (mState == CanvasState.TO_ALPHA)
        {
            // On the frame the value drops below 0 it is clamped and the resting ALPHA state is
            // entered, so this block stops running.
            if (mFadeMag >= 0.0f)
            {
                mFadeMag -= 3.0f * Time.deltaTime;

                if (mFadeMag < 0.0f)
                {
                    mFadeMag = 0.0f;
                    mState = CanvasState.ALPHA;
                }
            }

            for (i = 0; i < mAlphaColors.Count; ++i)
            {
                SetAlpha(i, mFadeMag);
            }

			// Fades the columns' material alpha in step with the reels.
			if (mColumns)
			{
				Color color = mColumns.GetComponent<Renderer>().material.color;
				color.a = mFadeMag;
				mColumns.GetComponent<Renderer>().material.color = color;
			}
        }

        if (mState == CanvasState.TO_COLUMN_ALPHA)
        {
            if (mFadeMag >= 0.0f)
            {
                mFadeMag -= 3.0f * Time.deltaTime;

                if (mFadeMag < 0.0f)
                {
                    mFadeMag = 0.0f;
                    mState = CanvasState.COLUMN_ALPHA;
                }
            }

            SetAlpha(mAlphaReelIndex, mFadeMag);
        }

        if (mState == CanvasState.TO_BLUR_FROM_COLUMN_ALPHA)
        {
            if (mFadeMag <= 1.0f)
            {
                mFadeMag += 3.0f * Time.deltaTime;

                if (mFadeMag > 1.0f)
                {
                    mFadeMag = 1.0f;
                    mState = CanvasState.BLUR;

                    // The blur shader is restored only once the fade-in finishes, so the fade
                    // itself runs on the alpha shader.
                    if (mMat.shader != mBlurShader)
                    {
                        mMat.shader = mBlurShader;
                    }
                }
            }

            SetAlpha(mAlphaReelIndex, mFadeMag);
        }

        if (mState == CanvasState.TO_BLUR_FROM_ALPHA)
        {
            if (mFadeMag <= 1.0f)
            {
                mFadeMag += 3.0f * Time.deltaTime;

                if (mFadeMag > 1.0f)
                {
                    mFadeMag = 1.0f;
                    mState = CanvasState.BLUR;

                    if (mMat.shader != mBlurShader)
                    {
                        mMat.shader = mBlurShader;
                    }
                }
            }

            for (i = 0; i < mAlphaColors.Count; ++i)
            {
                SetAlpha(i, mFadeMag);
            }

			if (mColumns)
			{
				Color color = mColumns.GetComponent<Renderer>().material.color;
				color.a = mFadeMag;
				mColumns.GetComponent<Renderer>().material.color = color;
			}
        }
    }

    /// <summary>
    /// Stores one reel's blur value and marks the texture dirty; aIndex must be below the reel
    /// count counted in Start.
    /// </summary>
    public void SetBlur( int aIndex, float aMag )
    {
        mBlurColors[aIndex] = aMag;

        if (mTextureChange == false)
        {
            mTextureChange = true;
        }
    }

    private void SetAlpha( int aIndex, float aMag )
    {
        mAlphaColors[aIndex] = aMag;

        if (mTextureChange == false)
        {
            mTextureChange = true;
        }
    }

    /// <summary>
    /// Starts a fade back up from 0. The path depends on whether all reels or only one column were
    /// faded. Any state other than ALPHA or TO_ALPHA takes the column path, including BLUR with a
    /// non-blur shader.
    /// </summary>
    public void SetBlurMode()
    {
        if (IsBlurMode() == true)
        {
            return;
        }

        mFadeMag = 0.0f;

        if (mState != CanvasState.ALPHA && mState != CanvasState.TO_ALPHA)
        {
            mState = CanvasState.TO_BLUR_FROM_COLUMN_ALPHA;
        }
        else
        {
            mState = CanvasState.TO_BLUR_FROM_ALPHA;
        }
    }

	/// <summary>
	/// Sets the alpha shader at once and fades every reel and the columns from 1 toward 0. The fade
	/// restarts even if alpha mode is already active.
	/// </summary>
	public void SetAlphaMode()
    {
        if (mMat.shader != mAlphaShader)
        {
            mMat.shader = mAlphaShader;
        }

        mFadeMag = 1.0f;

        mState = CanvasState.TO_ALPHA;
    }

    /// <summary>
    /// Like SetAlphaMode but fades only reel aIndex; it returns early once that column fade has
    /// finished on the alpha shader.
    /// </summary>
    void SetPlatformMode(int aIndex)
    {
        if (IsPlatformMode() == true)
        {
            return;
        }

        if (mMat.shader != mAlphaShader)
        {
            mMat.shader = mAlphaShader;
        }

        mFadeMag = 1.0f;

        mAlphaReelIndex = aIndex;

        mState = CanvasState.TO_COLUMN_ALPHA;
    }

    /// <summary>
    /// True only at rest in BLUR with the blur shader set; a state still fading toward blur returns
    /// false.
    /// </summary>
    bool IsBlurMode()
    {
        if (mState == CanvasState.BLUR && mMat.shader == mBlurShader)
        {
            return true;
        }

        return false;
    }

    bool IsPlatformMode()
    {
        if (mState == CanvasState.COLUMN_ALPHA && mMat.shader == mAlphaShader)
        {
            return true;
        }

        return false;
    }

    public bool mVisible = true;

    /// <summary>
    /// Columns and renderer follow aShow while mCanvasBehind takes the opposite, so the backdrop
    /// shows only while the canvas is hidden.
    /// </summary>
    void Show(bool aShow)
    {
        if (aShow == true)
        {
            if (mColumns)
            {
                mColumns.SetActive(aShow);
            }

            if (mCanvasBehind)
            {
                mCanvasBehind.SetActive(!aShow);
            }

            GetComponent<Renderer>().enabled = aShow;
        }
        else
        {
            if (mColumns)
            {
                mColumns.SetActive(aShow);
            }

            if (mCanvasBehind)
            {
                mCanvasBehind.SetActive(!aShow);
            }

            GetComponent<Renderer>().enabled = aShow;
        }

        mVisible = aShow;
    }

    void InitNGUIStuff()
    {
    }

    /// <summary>
    /// Places aTr at mNGUIMiddlePos in local x and y, keeping z. Both x and y scale are mNGUISize.x
    /// divided by mNGUIScaleConversion; for example, width 250 with 500 gives 0.5.
    /// </summary>
    void NGUIAlign(Transform aTr)
    {
        Vector3 vTrPosition = aTr.localPosition;

        vTrPosition.x = mNGUIMiddlePos.x;
        vTrPosition.y = mNGUIMiddlePos.y;

        aTr.localPosition = vTrPosition;

        Vector3 vScale = aTr.localScale;

        vScale.x = mNGUISize.x / mNGUIScaleConversion;
        vScale.y = mNGUISize.x / mNGUIScaleConversion;

        aTr.localScale = vScale;
    }
}
