/*
 * Checks that CopyEncoder's stored deflate blocks inflate back through DeflateStream and carry the
 * expected header bytes. It also checks that preferences reload from their file, that Reset
 * restores the defaults, and that remove-ads is granted only when AppStore answers paid. The state
 * tests begin with Fresh.Start, so singletons and the preferences file are new.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>Stored blocks into outputs of room bytes each, the last one final.</summary>
    static byte[] Encode(byte[] data, int room)
    {
        var input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
        var written = new MemoryStream();
        bool isFinal = false;
        while (!isFinal)
        {
            // Five bytes of each block go to the header: one byte for the final bit and type, then
            // LEN and its complement, as the short-input test shows. So a block is final once the
            // rest fits in room - 5. For 3000 bytes in rooms of 1000, three blocks of 995 bytes
            // leave 15 for the final one. The loop relies on GetBlock taking bytes from input and
            // lowering Count.
            isFinal = input.Count <= room - 5;
            var output = new OutputBuffer();
            var block = new byte[room];
            output.UpdateBuffer(block);
            new CopyEncoder().GetBlock(input, output, isFinal);
            written.Write(block, 0, output.BytesWritten);
        }
        return written.ToArray();
    }

    [Fact]
    public void NonFinalAndFinalStoredBlocksInflateBackToTheInput()
    {
        var data = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
        var inflated = new MemoryStream();
        new DeflateStream(new MemoryStream(Encode(data, 1000)), CompressionMode.Decompress).CopyTo(inflated);
        Assert.Equal(data, inflated.ToArray());
    }

    [Fact]
    public void ShortInputWritesLenAndItsComplement()
    {
        var block = Encode(new byte[] { 1, 2, 3, 4, 5 }, 64);
        // 1 is the final bit with the stored type, 5, 0 is LEN little-endian, and 0xFA, 0xFF is
        // its ones' complement; the five data bytes follow.
        Assert.Equal(new byte[] { 1, 5, 0, 0xFA, 0xFF, 1, 2, 3, 4, 5 }, block);
    }

    [Fact]
    public void PreferencesSurviveAFreshLoadAndResetBringsBackTheDefaults()
    {
        Fresh.Start();
        var p = Preferences.Instance;
        p.Level = 4; p.LevelUnlock = 5; p.Score = 70; p.RateUs = 2; p.RemoveAds = 1;
        PlayerPrefs.path = Fresh.PrefsFile;
        // Setting PlayerPrefs.path drops its cached values, and nulling the singleton field makes
        // Instance build anew, so the assertion sees only what reached the file.
        typeof(Preferences).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        p = Preferences.Instance;
        Assert.Equal(new[] { 4, 5, 70, 2, 1 }, new[] { p.Level, p.LevelUnlock, p.Score, p.RateUs, p.RemoveAds });
        p.Reset();
        Assert.Equal(new[] { 1, 1, 0, 0, 0 }, new[] { p.Level, p.LevelUnlock, p.Score, p.RateUs, p.RemoveAds });
    }

    [Fact]
    public void RemoveAdsIsGrantedOnlyWhenTheStoreAnswersPaid()
    {
        Fresh.Start();
        ConsoliAds.Instance.hideAds = false;
        VALVOBEX_InAppController.Instance.BuyInAppProduct(0);
        VALVOBEX_InAppController.Instance.RestorePurchases();
        Assert.Equal(0, Preferences.Instance.RemoveAds);
        Assert.False(ConsoliAds.Instance.hideAds);

        AppStore.AnswerPaidForTest(true);
        VALVOBEX_InAppController.Instance.BuyInAppProduct(0);
        Assert.Equal(1, Preferences.Instance.RemoveAds);
        Assert.True(ConsoliAds.Instance.hideAds);

        Fresh.Start();
        AppStore.AnswerPaidForTest(true);
        ConsoliAds.Instance.hideAds = false;
        VALVOBEX_InAppController.Instance.RestorePurchases();
        Assert.Equal(1, Preferences.Instance.RemoveAds);
        Assert.True(ConsoliAds.Instance.hideAds);
    }
}
