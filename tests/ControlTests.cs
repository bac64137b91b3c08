/*
 * Checks that answer controls normalize what Result is given. Changes attaches a counter just
 * before the assignment, so it counts only the raises caused by that set.
 */
using FensaRa;
using Xunit;

public class ControlTests
{
    static int Changes(IQC qc, string result)
    {
        int n = 0;
        qc.onChange += (s, e) => n++;
        qc.Result = result;
        return n;
    }

    [Fact]
    public void MChoiceKeepsCheckedLettersAndRaisesOnChange()
    {
        MChoice mc = new MChoice(5);
        Assert.True(Changes(mc, "ce") > 0);
        // Lowercase input is stored uppercased, so ce reads back as CE.
        Assert.Equal("CE", mc.Result);
        mc.Result = "B";
        Assert.Equal("B", mc.Result);
        mc.Result = null;
        // null reads back as the empty string, not as null.
        Assert.Equal("", mc.Result);
    }

    [Fact]
    public void TFKeepsItsAnswerAndRaisesOnChange()
    {
        TF tf = new TF();
        Assert.True(Changes(tf, "T") > 0);
        Assert.Equal("T", tf.Result);
        tf.Result = "F";
        Assert.Equal("F", tf.Result);
        tf.Result = "";
        Assert.Equal("", tf.Result);
    }

    [Fact]
    public void BlanksKeepTheirTextAcrossAndDown()
    {
        MEmpty across = new MEmpty(3);
        across.Result = new[] { " a ", null };
        // MEmpty trims each entry, turns null into empty and pads to its three blanks; MEmpty1
        // pads to four, including after null.
        Assert.Equal(new[] { "a", "", "" }, across.Result);
        MEmpty1 down = new MEmpty1();
        down.Result = new[] { "x", "y" };
        Assert.Equal(new[] { "x", "y", "", "" }, down.Result);
        down.Result = null;
        Assert.Equal(new[] { "", "", "", "" }, down.Result);
    }
}
