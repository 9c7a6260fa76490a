/*
 * Pins the core library's device framing and value encoding to fixed byte sequences, then checks
 * the TMR data managers against the shipped data folder. Hex turns a space-separated hex string
 * into bytes. WrittenRecord lists the folder, runs the writer, and then loads and deletes the
 * single new file, so each record test leaves the folder as it found it. The ration and scale
 * tests read and write real files and remove what they create.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Manager;
using Xunit;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Util;

public class CoreTests
{
    static byte[] Hex(string s)
    {
        // Each token must be a valid hex byte. A doubled space would give an empty token, and
        // Convert.ToByte would throw.
        return s.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
    }

    // the records are written to the data folder under a name of today's date; returns the new file
    static XmlDocument WrittenRecord(string folder, string pattern, Action write)
    {
        Directory.CreateDirectory(folder);
        var before = Directory.GetFiles(folder, pattern);
        write();
        // Except against the earlier listing isolates the new file. Single fails if the writer
        // created no file, created several, or overwrote a file that already matched the pattern.
        string file = Directory.GetFiles(folder, pattern).Except(before).Single();
        var doc = new XmlDocument();
        doc.Load(file);
        File.Delete(file);
        return doc;
    }

    [Fact]
    public void CoreFramesCarryTheirCheckAndRejectACorruptedReply()
    {
        // read gross weight of scale 1 (0x3D), write TareMode[1] (0x119) = 1, drop 0
        Assert.Equal(Hex("05 80 C2 BD 80 B4 98 0C"), ISACProtocol.Package(0, ISACProtocol.ISAC_READING, 0x3D));
        Assert.Equal(Hex("05 80 C1 99 82 81 80 98 AB 0C"),
            ISACProtocol.Package(0, ISACProtocol.ISAC_WRITING, 0x119, ArrayHelper.ConvertToByteArray((byte)1)));

        byte[] reply = Hex("05 80 C2 BD 80 80 80 80 FC 83 A7 87 0C");
        byte drop, command;
        ushort address;
        byte[] data;
        ISACProtocol.Parse(reply, out drop, out command, out address, out data);
        float weight;
        // The payload returned by Parse is decoded from offset 0 and must give 1.0.
        ArrayHelper.ByteArrayTo(data, 0, out weight);
        Assert.Equal(new object[] { (byte)0, (byte)0x42, (ushort)0x3D, 1.0f }, new object[] { drop, command, address, weight });

        // Changing one byte of the otherwise accepted reply must make Parse throw MarshalException
        // rather than return values.
        reply[8] = 0xFD;
        Assert.Throws<MarshalException>(() => ISACProtocol.Parse(reply, out drop, out command, out address, out data));
    }

    [Fact]
    public void CoreValuesAreSentInSevenBitGroups()
    {
        Assert.Equal(Hex("C8 81"), ArrayHelper.ConvertToByteArray((byte)200));
        Assert.Equal(Hex("88 80 80"), ArrayHelper.ConvertToByteArray((ushort)8));
        Assert.Equal(Hex("80 80 80 81 8C"), ArrayHelper.ConvertToByteArray(-2.5f));
        Assert.Equal(Hex("C7 CB A0 A0 A0 A0 A0 A0"), ArrayHelper.ConvertToByteArray("KG", 8));
        // A string longer than the fixed field length gives null rather than a cut-down array. KG
        // fits and fills all eight bytes.
        Assert.Null(ArrayHelper.ConvertToByteArray("TOO LONG!", 8));

        byte b; ushort u; float f; string s;
        ArrayHelper.ByteArrayTo(Hex("C8 81"), 0, out b);
        ArrayHelper.ByteArrayTo(Hex("88 80 80"), 0, out u);
        ArrayHelper.ByteArrayTo(Hex("C7 CB A0 A0 A0 A0 A0 A0"), 0, 8, out s);
        Assert.Equal(new object[] { (byte)200, (ushort)8, "KG" }, new object[] { b, u, s });
        ArrayHelper.ByteArrayTo(Hex("80 80 80 81 8C"), 0, out f);
        Assert.Equal(-2.5f, f);
        // This altered sequence decodes to NaN instead of throwing.
        ArrayHelper.ByteArrayTo(Hex("80 80 03 81 8C"), 0, out f);
        Assert.True(float.IsNaN(f));
    }

    [Fact]
    public void CoreLoadsTheShippedRations()
    {
        var manager = new RationManager();
        // Load with no argument reads the shipped rations file, returns true, and fills Rations in
        // file order.
        Assert.True(manager.Load());
        Assert.Equal(new[] { "High", "Dry" }, manager.Rations.Select(r => r.Name));
        Assert.Equal("Feeder A", manager.CurrentFeeder);
        RationConfig high = manager.Rations[0];
        Assert.Equal(new[] { "Pen 1", "Pen 2" }, high.Pens.Select(p => p.Name));
        Assert.True(high.Pens[0].Modifiable);
        Assert.Equal(2, high.Ingredients.Count);
        // The expected amount is written as 100·50 + 60·40 = 7400, so these figures must match the
        // shipped file.
        Assert.Equal(100 * 50 + 60 * 40, manager.CalRationAmountFed(high));

        // A failed load of a missing file returns false and keeps the rations loaded before.
        Assert.False(manager.Load(Path.Combine(AppManager.DataFolder, "missing.xml")));
        Assert.Equal(2, manager.Rations.Count);
    }

    [Fact]
    public void CoreWritesLoadAndUnloadRecords()
    {
        var load = new LoadInfo { Ration = "High", Feeder = "Feeder A" };
        load.AddIngredient(new LoadInfo.IngredientInfo { Name = "Silage", TargetAmount = 25, LoadAmount = 24, TypeTransition = TypeTransition.Auto });
        var pens = new List<PenConfig> { new PenConfig("Pen 1", 100, 50) };
        // The record carries the ration name, each ingredient's amounts, the transition as its
        // integer value, and each pen's name and target cow count.
        XmlDocument doc = WrittenRecord(AppManager.DataFolder, "Load*.xml", () => load.Write(pens));
        Assert.Equal("High", doc.SelectSingleNode("Loading/RationName").InnerText);
        Assert.Equal("24", doc.SelectSingleNode("Loading/Ingredient/LoadAmount").InnerText);
        Assert.Equal(((int)TypeTransition.Auto).ToString(), doc.SelectSingleNode("Loading/Ingredient/TypeTransition").InnerText);
        Assert.Equal("Pen 1", doc.SelectSingleNode("Loading/Pen/PenName").InnerText);
        Assert.Equal("100", doc.SelectSingleNode("Loading/Pen/TargetNumberCows").InnerText);

        var unload = new UnloadInfo { Ration = "High", Feeder = "Feeder A" };
        unload.AddPen(new UnloadInfo.PenInfo { Name = "Pen 1", TargetAmount = 30, UnloadAmount = 29, TargetCows = 100, ActualCows = 98 });
        // Unload records go to UnloadInfo.Folder under their own file pattern, not to the load
        // records' folder.
        doc = WrittenRecord(UnloadInfo.Folder, "UnLoad*.xml", unload.Write);
        Assert.Equal("Feeder A", doc.SelectSingleNode("Unloading/FeederName").InnerText);
        Assert.Equal("29", doc.SelectSingleNode("Unloading/Pen/UnloadAmount").InnerText);
        Assert.Equal("98", doc.SelectSingleNode("Unloading/Pen/ActualNumberCows").InnerText);
    }

    [Fact]
    public void CoreStoresAScaleConfigAndReadsItBack()
    {
        var config = new ScaleConfig(2) { ScaleName = "Mixer", PrimaryUnit = "KG", Graduation = 5, ScaleMode = ScaleMode.WEIGH_NET, View = true };
        // A ScaleConfig built for scale 1 then loads the stored values, including ScaleNum 2, so
        // the file and not the constructor argument decides the scale number.
        config.Write();
        var read = new ScaleConfig(1);
        Assert.True(read.Load());
        // The file is deleted before the asserts, so it is gone even if one fails, and the last
        // Load then returns false.
        File.Delete(ScaleConfig.SCALE_PATH);
        Assert.Equal(new object[] { (byte)2, "Mixer", "KG", 5f, ScaleMode.WEIGH_NET, true },
            new object[] { read.ScaleNum, read.ScaleName, read.PrimaryUnit, read.Graduation, read.ScaleMode, read.View });
        Assert.False(read.Load());
    }
}
