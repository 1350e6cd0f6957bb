/// <summary>
/// Plain data for one boost; a new instance has an empty id, Unknown type and the name Boost.
/// </summary>
public class BoostInfo
{
   public string mId;
   public Type mType;
   public int mMultiplier;
   public int mLifeTime;
   public string mName;
   public long mCount;
   public string mDesc;

   public enum Type
   {
      Unknown,
      Coin,
      XP
   }

   public BoostInfo()
   {
      mId = string.Empty;
      mType = Type.Unknown;
      mName = "Boost";
   }
}
