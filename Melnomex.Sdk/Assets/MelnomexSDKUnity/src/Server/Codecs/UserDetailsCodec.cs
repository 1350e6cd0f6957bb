using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Every field of UserDetails is optional. Scalars are read with false, nested objects go
    /// through the factory, and encode skips any null field.
    /// </summary>
    public class UserDetailsCodec : CodecSupport
    {
        public const string NICKNAME = "nickname";
        public const string FIRSTNAME = "firstname";
        public const string LASTNAME = "lastname";
        public const string EMAIL = "email";
        public const string USERNAME = "username";
        public const string GENDER = "gender";
        public const string LOCALE = "locale";
        public const string BIRTHDAY = "birthday";
        public const string AGERANGE = "agerange";
        public const string PHONENUMBER = "phonenumber";
        public const string PIC = "pic";
        public const string LAST_LOGIN = "lastLogin";
        public const string LOGIN_COUNT = "loginCount";
        public const string ASSOC = "assoc";
        public const string LOCKS = "locks";
        
        public UserDetailsCodec() : base("user.details", typeof(UserDetails))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserDetails a = (UserDetails) obj;
            a.Nickname = (string) json.getString("nickname", false);
            a.Firstname = (string) json.getString("firstname", false);
            a.Lastname = (string) json.getString("lastname", false);
            a.Email = (string) json.getString("email", false);
            a.Username = (string) json.getString("username", false);
            a.Gender = (string) json.getString("gender", false);
            a.Locale = (string) json.getString("locale", false);
            a.Birthday = (string) json.getString("birthday", false);
            a.Agerange = (string) json.getString("agerange", false);
            a.Phonenumber = (string) json.getString("phonenumber", false);
            a.Pic = (string) json.getString("pic", false);
            // lastLogin is read as a nullable long and loginCount as a nullable int. Keep these
            // types in step with putLong and putInt in encode.
            a.LastLogin = (System.Nullable<long>) json.getLong("lastLogin", false);
            a.LoginCount = (System.Nullable<int>) json.getInt("loginCount", false);
            // assoc is decoded by the factory as UserAssocDetails from its child object. A null
            // value counts as absent, and then Assoc keeps its existing value.
            if (json.has("assoc") && json.get("assoc") != null) {
                a.Assoc = (UserAssocDetails) getFactory().decode(json.getChild("assoc"), typeof(UserAssocDetails));
            }
            if (json.has("locks") && json.get("locks") != null) {
                // Decoded the same way as assoc, but as UserLocks. A missing or null locks key
                // leaves Locks unchanged.
                a.Locks = (UserLocks) getFactory().decode(json.getChild("locks"), typeof(UserLocks));
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserDetails a = (UserDetails) obj;

            if (a.Nickname != null) {
                json.putString("nickname", a.Nickname);
            }
            if (a.Firstname != null) {
                json.putString("firstname", a.Firstname);
            }
            if (a.Lastname != null) {
                json.putString("lastname", a.Lastname);
            }
            if (a.Email != null) {
                json.putString("email", a.Email);
            }
            if (a.Username != null) {
                json.putString("username", a.Username);
            }
            if (a.Gender != null) {
                json.putString("gender", a.Gender);
            }
            if (a.Locale != null) {
                json.putString("locale", a.Locale);
            }
            if (a.Birthday != null) {
                json.putString("birthday", a.Birthday);
            }
            if (a.Agerange != null) {
                json.putString("agerange", a.Agerange);
            }
            if (a.Phonenumber != null) {
                json.putString("phonenumber", a.Phonenumber);
            }
            if (a.Pic != null) {
                json.putString("pic", a.Pic);
            }
            if (a.LastLogin != null) {
                json.putLong("lastLogin", a.LastLogin);
            }
            if (a.LoginCount != null) {
                json.putInt("loginCount", a.LoginCount);
            }
            // Nested objects are encoded by the factory, and the result is stored under the key as
            // a child object. This mirrors the getChild reads in decode.
            if (a.Assoc != null) {
                json.put("assoc", getFactory().encode(a.Assoc, typeof(UserAssocDetails)));
            }
            if (a.Locks != null) {
                json.put("locks", getFactory().encode(a.Locks, typeof(UserLocks)));
            }
        }
    }
}
