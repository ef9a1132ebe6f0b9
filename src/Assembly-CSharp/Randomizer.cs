/*
 * Shuffles an array in place by swapping each slot with a random slot at or after it.
 */
using System;
using UnityEngine;

public class Randomizer
{

    public class RandomizadorDeListas : MonoBehaviour
    {
        public static void Randomize<T>(T[] items)
        {
            System.Random rand = new System.Random();

            for (int i = 0; i < items.Length - 1; i++)
            {
                // The upper bound is exclusive, so i may swap with itself.
                int randomIndex = rand.Next(i, items.Length);
                T temp = items[i];
                items[i] = items[randomIndex];
                items[randomIndex] = temp;
            }
        }
    }

}
