/*
 * Holds two inspector-set string arrays, tdsAsLinhas and tdsOsTilesDasLinhas, with no behaviour.
 */
using UnityEngine;

public class rootListaDeLinhas : MonoBehaviour
{
        public string[] tdsAsLinhas;

        public string[] tdsOsTilesDasLinhas;

}
