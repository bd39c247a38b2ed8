using UnityEngine;

//این اینامر مشخص می کند که دوچرخه ما در چه حالتی قرار دارد


internal enum BikeState
{
    /// <summary>
    /// Default value is acclerate, the first member; reordering changes that default.
    /// </summary>
    acclerate,breakApplied,idel

}
