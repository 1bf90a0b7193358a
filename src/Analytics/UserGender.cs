using UnityEngine;

namespace Analytics
{
    //! Specifies a user's gender.
    public enum UserGender : int
    {
        //! Gender not specified.
        None = 0,

        //! A male user.
        Male = 1,

        //! A female user.
        Female = 2,
    }
}
