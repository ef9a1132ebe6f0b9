/*
 * Gives the player's window meshes the material _mat at Start. Then, while it rains, it cycles
 * that material's texture through _texture at a speed set by the rain type.
 */
using UnityEngine;

public class CyveviaChuvaVidrosJogadorUltra : MonoBehaviour
{
	public Material _mat;
	public Texture[] _texture;
	public string textureName;
	[Range(0, 50)]
	public int _speed;
	[SerializeField] private float _currentTex;

	public MeshRenderer[] materiaisPraCoisar;
	bool ehPraCoisar;

	// Start is called before the first frame update
	void Start()
	{
		SetupPecasPraCoisar();
	}

	void SetupPecasPraCoisar()
	{
		try
		{
			// Tests every descendant of the Player-tagged object by name, the root included; a
			// failed lookup or a part without a MeshRenderer is swallowed.
			foreach (Transform i in GameObject.FindGameObjectWithTag("Player").transform.GetComponentsInChildren<Transform>())
			{
				try
				{
					if (i.name.Contains("ZTWN") || i.name.Contains("_windows_wet_") || i.name.Contains("ZTWC") || i.name.Contains("_windows_wetorclear1_") || i.name.Contains("_windows_wetorclear2_"))
					{
						ehPraCoisar = true;
						i.GetComponent<MeshRenderer>().material = _mat;
					}
				}
				catch
				{ }
			}
		}
		catch
		{ }
	}

	// Update is called once per frame
	void Update()
	{
		if (!ehPraCoisar)
			return;

		if (!CyveviaMobileControls.TahChovendo)
			return;

		switch (CyveviaMobileControls.TipoChuva)
		{
			case 1:
				_speed = 5;
				break;
			case 2:
				_speed = 15;
				break;
			case 3:
				_speed = 50;
				break;
		}

		try
		{
			if (_currentTex < _texture.Length)
			{
				// Frames advance at _speed per real second, so a paused time scale does not stop
				// them. With speed 15 and 10 textures a cycle takes about 0.6 s, and reaching the
				// length wraps back to 1.
				_currentTex = Mathf.MoveTowards(_currentTex, _texture.Length, _speed * Time.unscaledDeltaTime);
			}
			else
			{
				_currentTex = 1;
			}

			if (textureName == null)
			{
				// The index is the whole part minus one, so 3.7 gives texture 2; below 1 the index
				// is negative and the catch skips the frame.
				_mat.mainTexture = _texture[(int)_currentTex - 1];
			}
			else
			{
				_mat.SetTexture(textureName, _texture[(int)_currentTex - 1]);
			}
		}
		catch
		{ }

	}
}
