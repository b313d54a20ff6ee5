// Tests of Galnetia: the DravaRia bar graph.
using System.Drawing;
using System.Threading;
using Galnetia;

static class BarGraphTests
{
    /// <summary>
    /// Four bars across 200 px give slots 50 px wide.
    /// </summary>
    static DravaRiaControl Graph()
    {
        DravaRiaControl graph = new DravaRiaControl();
        graph.Width = 200;
        graph.Height = 100;
        graph.NumberOfLayers = 2;
        graph.NumberOfBars = 4;
        return graph;
    }

    public static void ValuesSetAndFilledAreReadBack()
    {
        DravaRiaControl graph = Graph();
        graph.Fill(-20f);
        // set_Item and get_Item take the layer first and the bar second, as the one-layer fill
        // below shows.
        graph.set_Item(1, 2, 35f);
        Check.Equal(-20f, graph.get_Item(0, 2), "filled value");
        Check.Equal(35f, graph.get_Item(1, 2), "set value");
        graph.Fill(5f, 0);
        Check.Equal(5f, graph.get_Item(0, 3), "one layer filled");
        Check.Equal(-20f, graph.get_Item(1, 0), "the other layer kept");
    }

    public static void PointsMapToTheNearestBarAndValue()
    {
        DravaRiaControl graph = Graph();
        // Slots are 50 px wide: x 49 is still in slot 0, x 50 starts slot 1, and bar 2's centre is
        // 2 × 50 + 25 = 125.
        Check.Equal(0, graph.GetNearestBarIndex(49), "first slot");
        Check.Equal(1, graph.GetNearestBarIndex(50), "second slot");
        Check.Equal(125f, graph.GetBarCenter(2), "bar centre");
        // With the default bounds, the top row reads 100 and the middle row, y 50, reads 0.
        Check.Equal(100f, graph.GetValueForY(0), "top is the maximum");
        Check.Equal(0f, graph.GetValueForY(50), "middle");
    }

    public static void CursorEventsCarryTheBarAndTheLiveValues()
    {
        DravaRiaControl graph = Graph();
        int position = -1;
        float value = 0;
        graph.OnCursorPositionChanged += delegate(object sender, OnCursorChangedEventArgs e) { position = e.m_barIndex; };
        // m_value is indexed by layer then bar; the handler reads layer 1 at the bar the event
        // reports.
        graph.OnCursorValueChanged += delegate(object sender, OnCursorChangedEventArgs e) { value = e.m_value[1, e.m_barIndex]; };
        graph.CursorBarIndex = 3;
        Check.Equal(3, position, "position event");
        graph.set_Item(1, 2, 10f);
        // Bar 2 is not under the cursor at 3, so no value event fires and value stays 0.
        Check.Equal(0f, value, "no value event away from the cursor");
        graph.set_Item(1, 3, 42f);
        Check.Equal(42f, value, "value event at the cursor");
    }

    public static void ANewGraphHasItsColoursAndDrawsAGridWithoutBars()
    {
        DravaRiaControl graph = new DravaRiaControl();
        Check.Equal(Color.LightBlue, graph.get_ColorFill(1), "default fill colour");
        graph.NumberOfBars = 0;
        // Drawing runs on a background thread with a 5 s join, so drawing that never ends fails
        // the check instead of stalling the run.
        Thread paint = new Thread(delegate()
        {
            using (Bitmap picture = new Bitmap(graph.Width, graph.Height))
            using (Graphics g = Graphics.FromImage(picture))
                Check.Call(graph, "DrawGrid", g);
        });
        paint.IsBackground = true;
        paint.Start();
        Check.That(paint.Join(5000), "the grid of a graph without bars is drawn");
    }
}
