// a JPEG picked from the gallery becomes a PNG skin of the bus's skins folder with the JPEG's own pixels.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The JPEG is picked through the skin folder screen, and the saved skin file is decoded again to
/// compare its size and colours.
/// </summary>
public class SkinJpegTests : MenusTeste
{
    // a JPEG of 16 x 8 pixels, all of colour (200, 30, 40)
    const string Jpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/2wCEAAMCAgMCAgMDAwMEAwMEBQgFBQQEBQoHBwYIDAoMDAsKCwsNDhIQDQ4RDgsLEBYQERMUFRUVDA8XGBYUGBIUFRQBAwQEBQQFCQUFCRQNCw0UFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFP/AABEIAAgAEAMBIgACEQEDEQH/xAGiAAABBQEBAQEBAQAAAAAAAAAAAQIDBAUGBwgJCgsQAAIBAwMCBAMFBQQEAAABfQECAwAEEQUSITFBBhNRYQcicRQygZGhCCNCscEVUtHwJDNicoIJChYXGBkaJSYnKCkqNDU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6g4SFhoeIiYqSk5SVlpeYmZqio6Slpqeoqaqys7S1tre4ubrCw8TFxsfIycrS09TV1tfY2drh4uPk5ebn6Onq8fLz9PX29/j5+gEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoLEQACAQIEBAMEBwUEBAABAncAAQIDEQQFITEGEkFRB2FxEyIygQgUQpGhscEJIzNS8BVictEKFiQ04SXxFxgZGiYnKCkqNTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqCg4SFhoeIiYqSk5SVlpeYmZqio6Slpqeoqaqys7S1tre4ubrCw8TFxsfIycrS09TV1tfY2dri4+Tl5ufo6ery8/T19vf4+fr/2gAMAwEAAhEDEQA/APBKKKK+AP7gP//Z";

    [Fact]
    public void SkinImportadaDeJpegGuardaOsPixels()
    {
        // caminhoEscolhido makes the picker return this path, and the decoded bytes are written
        // there before the menus are walked.
        OpenFileNameWindowsFuncao.caminhoEscolhido = home + "/Imagens/foto.jpg";
        Directory.CreateDirectory(home + "/Imagens");
        File.WriteAllBytes(OpenFileNameWindowsFuncao.caminhoEscolhido, Convert.FromBase64String(Jpeg));
        AteOnibus();
        Tecla(KeyCode.Return);
        Ache<cenaEscolhaSkin>().clicouCenaSkinDaPasta();
        Frames();
        var tela = Ache<cenaEscolhaSkinPasta>();
        tela.clicouPegarDaGaleria();
        // The 2 x 2 size is only a start, because LoadImage resizes the texture to the file, so a
        // width of 16 shows the JPEG's own width was kept.
        var skin = new Texture2D(2, 2);
        Assert.True(skin.LoadImage(File.ReadAllBytes(Pdp + "/skins/pbc/" + tela.textoNomeSkin.text)));
        Assert.Equal(16, skin.width);
        // Each channel must be within 0.03 of the byte value over 255, for example 200/255 ≈
        // 0.784, which leaves room for the lossy JPEG coding.
        Assert.All(skin.GetPixels(), c => Assert.True(Math.Abs(c.r - 200 / 255f) < 0.03f && Math.Abs(c.g - 30 / 255f) < 0.03f && Math.Abs(c.b - 40 / 255f) < 0.03f));
    }
}
