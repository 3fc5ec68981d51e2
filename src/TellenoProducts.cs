/*
 * Keys the serialized product list by productID at Awake; a duplicate or null id makes
 * ToDictionary throw.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class TellenoProducts : MonoBehaviour
{
    [SerializeField]
    public List<TellenoProduct> list;
    [SerializeField]
    public Dictionary<string, TellenoProduct> pList;

    void Awake()
    {
        pList = list.ToDictionary(x => x.productID, x => x);
    }
}
