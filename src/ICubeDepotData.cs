/*
 * Depot balance for each cube id, a depot membership check, a catalog-loaded callback setter, and
 * a sell scale.
 */
using System;

public interface ICubeDepotData
{
    Balance GetDepotData(CubeTypeID cubeId);
    bool IsCubeInDepot(CubeTypeID cubeId);
    Action RunWhenCatalogLoaded { set; }
    float sellScale { get; }
}
