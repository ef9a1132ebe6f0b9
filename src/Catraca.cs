/*
 * Unity component whose only state is a public Passageiros reference.
 */
using UnityEngine;

public class Catraca : MonoBehaviour {

    public Passageiros passageiroNaCatraca;
}
