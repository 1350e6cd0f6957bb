/*
 * Marks camera viewpoints and animates a camera between them. Each enabled instance records its
 * transform as a base pose and joins a static list. The static MoveCamera looks up the start and
 * end points by Id and lets the start instance drive the camera over the given time. That instance
 * shapes the blend with its Curve and finally sends CameraManDone to the receiver.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraMan : MonoBehaviour
{
  private static List<CameraMan> mCameraMan = new List<CameraMan>();

  public int Id;
  /// <summary>
  /// A value of 0 or less keeps the camera's current field of view when this point is the target.
  /// </summary>
  public float FOV = -1.0f;
  public AnimationCurve Curve;

  Vector3 mBasePos;
  Quaternion mBaseRot;
  Camera mCamera;

  Vector3 mFromPos;
  Quaternion mFromRot;
  float mFromFOV;

  Vector3 mToPos;
  Quaternion mToRot;
  float mToFOV;

  float mTime;
  float mStep;

  GameObject mReceiver;

  #region unity

  void OnEnable()
  {
    mBasePos = gameObject.transform.position;
    mBaseRot = gameObject.transform.rotation;
    // A negative time means no move is running.
    mTime = -1.0f;
    mCameraMan.Add( this );
  }

  void OnDisable()
  {
    mCameraMan.Remove( this );    
  }

  void Update()
  {
    if( mTime >= 0.0f )
    {
      DoMoveCamera();
    }
  }

  #endregion

  void DoMoveCamera()
  {
    // mStep is 1/aTime, so a 2 s move advances 0.5 per second. An aTime of 0 gives an infinite
    // step, and the camera snaps to the end on the next frame.
    mTime = mTime + mStep * Time.deltaTime;
    if( mTime >= 1.0f )
    {
      SetCamera( mToPos, mToRot, mToFOV );
      if( mReceiver != null )
      {
        mReceiver.SendMessage( "CameraManDone", SendMessageOptions.DontRequireReceiver );
      }
      mTime = -1.0f;
    }
    else
    {
      float blend;
      // An empty curve falls back to a linear blend.
      if( Curve.length > 0 )
        blend = Curve.Evaluate( mTime );
      else
        blend = mTime;
      Vector3 pos = Vector3.Lerp( mFromPos, mToPos, blend );
      Quaternion rot = Quaternion.Slerp( mFromRot, mToRot, blend );
      float fov = Mathf.Lerp( mFromFOV, mToFOV, blend );
      SetCamera( pos, rot, fov );
    }
  }

  void MoveCamera( Camera aCamera, CameraMan aFrom, CameraMan aTo, float aTime, GameObject aReceiver )
  {
    mCamera = aCamera;

    mFromPos = aFrom.mBasePos;
    mFromRot = aFrom.mBaseRot;
    mFromFOV = mCamera.fieldOfView;
    mReceiver = aReceiver;

    mToPos = aTo.mBasePos;
    mToRot = aTo.mBaseRot;
    if( aTo.FOV > 0 )
    {
      mToFOV = aTo.FOV;
    }
    else
    {
      mToFOV = mCamera.fieldOfView;
    }

    mTime = 0.0f;
    mStep = 1.0f/aTime;

    SetCamera( mFromPos, mFromRot, mFromFOV );
  }

  void SetCamera( Vector3 aPos, Quaternion aRot, float aFOV )
  {
    mCamera.gameObject.transform.position = aPos;
    mCamera.gameObject.transform.rotation = aRot;
    if( aFOV != mCamera.fieldOfView )
    {
      mCamera.fieldOfView = aFOV;
    }
  }

  #region static

  /// <summary>
  /// Returns the first registered point with this id, or null.
  /// </summary>
  static CameraMan GetCamera( int aId )
  {
    for( int i = 0; i < mCameraMan.Count; ++i )
    {
      if( mCameraMan[ i ].Id == aId ) return mCameraMan[ i ];
    }
    return null;
  }

  public static bool MoveCamera( Camera aCamera, int aFrom, int aTo, float aTime, GameObject aReceiver )
  {
    CameraMan from = GetCamera( aFrom );
    CameraMan to = GetCamera( aTo );
    if( from != null && to != null )
    {
      // The start point runs the move, so two moves from the same start point share one set of
      // fields and the later call replaces the earlier.
      from.MoveCamera( aCamera, from, to, aTime, aReceiver );
      return true;
    }
    return false;
  }
  #endregion
}
