// Stand-in for the device SDK and the devices behind it: the rest of partial class Tcam, with the
// members this project calls, over simulated devices that compute their answers from their state
// and the time: two focusers that move at a fixed rate, a monochrome camera with a cooler and 2x2
// binning in hardware, a colour camera, and a five-slot filter wheel that turns slot by slot.
using System;
using System.Collections.Generic;

internal partial class Tcam
{
    public const ulong FLAG_MONO = 0x1;
    public const ulong FLAG_TEC = 0x2;
    public const ulong FLAG_FILTERWHEEL = 0x4;
    public const ulong FLAG_AUTOFOCUSER = 0x8;

    /// <summary>
    /// Set together with a slot in OPTION_FILTERWHEEL_POSITION, the wheel turns the shorter way
    /// round instead of always forward.
    /// </summary>
    public const int FILTERWHEEL_BIDIR = 0x100;

    public struct Resolution
    {
        public uint width;
        public uint height;
    }

    public class ModelV2
    {
        public string name;
        public ulong flag;
        public uint preview; // the number of entries of res that are in use
        public float xpixsz; // microns
        public float ypixsz;
        public Resolution[] res;
    }

    public struct DeviceV2
    {
        public string displayname;
        public string id;
        public ModelV2 model;
    }

    /// <summary>
    /// The get codes 10, 12, 16 and 28 are the ones SetupDialogAAF asks AAF_RANGEMIN and
    /// AAF_RANGEMAX about; the other codes are numbered in order from 29. A set code is its get
    /// code less one; AAF_RANGEMIN and AAF_RANGEMAX take a get code.
    /// </summary>
    public enum eAAF : int
    {
        AAF_SETPOSITION = 29,
        AAF_GETPOSITION = 30,
        AAF_SETZERO = 31,
        AAF_SETDIRECTION = 32,
        AAF_GETDIRECTION = 33,
        AAF_SETFINE = 9,
        AAF_GETFINE = 10,
        AAF_SETCOARSE = 11,
        AAF_GETCOARSE = 12,
        AAF_SETBUZZER = 34,
        AAF_GETBUZZER = 35,
        AAF_SETBACKLASH = 15,
        AAF_GETBACKLASH = 16,
        AAF_GETTEMP = 36,   // tenths of a degree
        AAF_ISMOVING = 37,
        AAF_HALT = 38,
        AAF_SETMAXSTEP = 27,
        AAF_GETMAXSTEP = 28,
        AAF_RANGEMIN = 39,
        AAF_RANGEMAX = 40
    }

    const int AAF_RATE = 2000;          // steps a second
    const double SLOT_TIME = 0.25;      // seconds a slot of the wheel
    const uint EXPO_MIN = 100, EXPO_MAX = 3600000000; // microseconds
    const ushort GAIN_MIN = 100, GAIN_MAX = 1600;    // percent

    static readonly Dictionary<eAAF, int[]> aafrange_ = new Dictionary<eAAF, int[]> {
        { eAAF.AAF_GETMAXSTEP, new[] { 1000, 60000 } },
        { eAAF.AAF_GETBACKLASH, new[] { 0, 255 } },
        { eAAF.AAF_GETCOARSE, new[] { 1, 1000 } },
        { eAAF.AAF_GETFINE, new[] { 1, 100 } },
        { eAAF.AAF_GETDIRECTION, new[] { 0, 1 } },
        { eAAF.AAF_GETBUZZER, new[] { 0, 1 } },
    };

    static readonly DeviceV2[] devices_ = {
        device("Alsavel AAF #1", "sim-aaf-1", "AAF", FLAG_AUTOFOCUSER, 0),
        device("Alsavel AAF #2", "sim-aaf-2", "AAF", FLAG_AUTOFOCUSER, 0),
        device("Alsavel Mono Camera", "sim-mono", "M1600", FLAG_MONO | FLAG_TEC, 3.76f, 1600, 1200, 800, 600),
        device("Alsavel Colour Camera", "sim-colour", "C1920", 0, 2.9f, 1920, 1080),
        device("Alsavel Filter Wheel", "sim-wheel", "EFW", FLAG_FILTERWHEEL, 0),
    };

    static DeviceV2 device(string displayname, string id, string name, ulong flag, float pixsz, params uint[] size)
    {
        var res = new Resolution[size.Length / 2];
        for (int i = 0; i < res.Length; ++i)
            res[i] = new Resolution { width = size[2 * i], height = size[2 * i + 1] };
        return new DeviceV2 { displayname = displayname, id = id, model = new ModelV2 {
            name = name, flag = flag, preview = (uint)res.Length, xpixsz = pixsz, ypixsz = pixsz, res = res } };
    }

    /// <summary>
    /// What a device keeps between opens. A move is the focuser's steps or the wheel's slots.
    /// </summary>
    class state
    {
        public Dictionary<eOPTION, int> opt = new Dictionary<eOPTION, int>();
        public Dictionary<eAAF, int> aaf = new Dictionary<eAAF, int>();
        public int from, to, slot;
        public DateTime start;
        public int ambient, temp0; // tenths of a degree
        public DateTime tempt;
        public uint expotime = 100000, esize;
        public ushort gain = GAIN_MIN;
        public bool started;
        public DateTime? triggered;
    }

    static readonly Dictionary<string, state> states_ = new Dictionary<string, state>();

    readonly DeviceV2 dev_;
    state s_;

    Tcam(DeviceV2 dev, int n)
    {
        dev_ = dev;
        lock (states_)
        {
            if (!states_.TryGetValue(dev.id, out s_))
                states_[dev.id] = s_ = newstate(dev.model.flag, n);
        }
    }

    static state newstate(ulong flag, int n)
    {
        var s = new state { ambient = 180 + 15 * n, tempt = DateTime.UtcNow };
        s.temp0 = s.ambient;
        if (0 != (flag & FLAG_AUTOFOCUSER))
        {
            s.aaf[eAAF.AAF_GETMAXSTEP] = 10000;
            s.aaf[eAAF.AAF_GETBACKLASH] = 20;
            s.aaf[eAAF.AAF_GETCOARSE] = 100;
            s.aaf[eAAF.AAF_GETFINE] = 10;
            s.aaf[eAAF.AAF_GETDIRECTION] = 0;
            s.aaf[eAAF.AAF_GETBUZZER] = 1;
        }
        else if (0 != (flag & FLAG_FILTERWHEEL))
            s.opt[eOPTION.OPTION_FILTERWHEEL_SLOT] = 5;
        else
        {
            s.opt[eOPTION.OPTION_TRIGGER] = 0;
            s.opt[eOPTION.OPTION_RAW] = 0;
            s.opt[eOPTION.OPTION_BITDEPTH] = 0;
            s.opt[eOPTION.OPTION_BINNING] = 1;
            if (0 != (flag & FLAG_TEC))
            {
                s.opt[eOPTION.OPTION_TEC] = 0;
                s.opt[eOPTION.OPTION_TECTARGET] = -100;
            }
        }
        return s;
    }

    public static DeviceV2[] EnumV2()
    {
        return (DeviceV2[])devices_.Clone();
    }

    /// <summary>
    /// Null when no device has that id.
    /// </summary>
    public static Tcam Open(string id)
    {
        for (int n = 0; n < devices_.Length; ++n)
            if (devices_[n].id == id)
                return new Tcam(devices_[n], n);
        return null;
    }

    public void Close()
    {
        if (s_ == null) return;
        s_.started = false;
        s_.triggered = null;
        s_ = null;
    }

    public void Dispose()
    {
        Close();
    }

    /// <summary>
    /// How far a move has come: steps of the focuser, slots of the wheel, at most its length.
    /// </summary>
    int moved(double persecond)
    {
        return (int)Math.Min(Math.Abs(s_.to - s_.from), (DateTime.UtcNow - s_.start).TotalSeconds * persecond);
    }

    int aafposition()
    {
        return s_.from + Math.Sign(s_.to - s_.from) * moved(AAF_RATE);
    }

    public bool AAF(eAAF action, int value)
    {
        int unused;
        return AAF(action, value, out unused);
    }

    /// <summary>
    /// False for a device that is closed or no focuser, an unknown action or a value outside its
    /// range.
    /// </summary>
    public bool AAF(eAAF action, int value, out int result)
    {
        result = 0;
        if (s_ == null || s_.aaf.Count == 0) return false;
        int[] range;
        switch (action)
        {
            case eAAF.AAF_GETPOSITION:
                result = aafposition();
                return true;
            case eAAF.AAF_ISMOVING:
                result = aafposition() != s_.to ? 1 : 0;
                return true;
            case eAAF.AAF_GETTEMP:
                result = s_.ambient;
                return true;
            case eAAF.AAF_HALT:
                s_.from = s_.to = aafposition();
                return true;
            case eAAF.AAF_SETPOSITION:
            case eAAF.AAF_SETZERO:
                if (value < 0 || value > s_.aaf[eAAF.AAF_GETMAXSTEP]) return false;
                // A set zero renames the position where the focuser stands, and stops it there.
                s_.from = (action == eAAF.AAF_SETZERO) ? value : aafposition();
                s_.to = value;
                s_.start = DateTime.UtcNow;
                return true;
            case eAAF.AAF_RANGEMIN:
            case eAAF.AAF_RANGEMAX:
                if (!aafrange_.TryGetValue((eAAF)value, out range)) return false;
                result = range[action == eAAF.AAF_RANGEMIN ? 0 : 1];
                return true;
        }
        if (s_.aaf.TryGetValue(action, out result)) return true;
        if (!aafrange_.TryGetValue(action + 1, out range) || value < range[0] || value > range[1]) return false;
        s_.aaf[action + 1] = value;
        return true;
    }

    /// <summary>
    /// The cooler takes the sensor a degree a second toward its target while on, and back toward
    /// the ambient temperature while off.
    /// </summary>
    short temperature()
    {
        int goal = (s_.opt.ContainsKey(eOPTION.OPTION_TEC) && 0 != s_.opt[eOPTION.OPTION_TEC]) ? s_.opt[eOPTION.OPTION_TECTARGET] : s_.ambient;
        int step = (int)((DateTime.UtcNow - s_.tempt).TotalSeconds * 10);
        return (short)(goal > s_.temp0 ? Math.Min(goal, s_.temp0 + step) : Math.Max(goal, s_.temp0 - step));
    }

    public bool get_Temperature(out short temp)
    {
        temp = 0;
        if (s_ == null) return false;
        temp = temperature();
        return true;
    }

    /// <summary>
    /// False for an option the device doesn't have; OPTION_FILTERWHEEL_POSITION reads -1 while the
    /// wheel turns.
    /// </summary>
    public bool get_Option(eOPTION option, out int val)
    {
        val = 0;
        if (s_ == null) return false;
        if (option == eOPTION.OPTION_FILTERWHEEL_POSITION && s_.opt.ContainsKey(eOPTION.OPTION_FILTERWHEEL_SLOT))
        {
            val = (moved(1 / SLOT_TIME) < s_.to) ? -1 : s_.slot;
            return true;
        }
        return s_.opt.TryGetValue(option, out val);
    }

    public bool put_Option(eOPTION option, int val)
    {
        if (s_ == null) return false;
        if (option == eOPTION.OPTION_FILTERWHEEL_POSITION && s_.opt.ContainsKey(eOPTION.OPTION_FILTERWHEEL_SLOT))
            return turn(val & (FILTERWHEEL_BIDIR - 1), 0 != (val & FILTERWHEEL_BIDIR));
        if (!s_.opt.ContainsKey(option)
            || (option == eOPTION.OPTION_BINNING && (val < 1 || val > 8))
            || (option == eOPTION.OPTION_FILTERWHEEL_SLOT && val < 1))
            return false;
        if (option == eOPTION.OPTION_TEC || option == eOPTION.OPTION_TECTARGET)
        {
            s_.temp0 = temperature();
            s_.tempt = DateTime.UtcNow;
        }
        s_.opt[option] = val;
        return true;
    }

    /// <summary>
    /// Starts the wheel from the slot it stands at, or was turning to; the move's length, 0..to,
    /// is the number of slots it passes.
    /// </summary>
    bool turn(int slot, bool bidir)
    {
        int n = s_.opt[eOPTION.OPTION_FILTERWHEEL_SLOT];
        if (slot < 0 || slot >= n) return false;
        int forward = (slot - s_.slot % n + n) % n;
        s_.from = 0;
        s_.to = (bidir && n - forward < forward) ? n - forward : forward;
        s_.start = DateTime.UtcNow;
        s_.slot = slot;
        return true;
    }

    public bool get_ExpoTimeRange(out uint min, out uint max)
    {
        min = EXPO_MIN;
        max = EXPO_MAX;
        return s_ != null;
    }

    public bool put_ExpoTime(uint time)
    {
        if (s_ == null || time < EXPO_MIN || time > EXPO_MAX) return false;
        s_.expotime = time;
        return true;
    }

    public bool get_GainRange(out ushort min, out ushort max)
    {
        min = GAIN_MIN;
        max = GAIN_MAX;
        return s_ != null;
    }

    public bool put_Gain(ushort gain)
    {
        if (s_ == null || gain < GAIN_MIN || gain > GAIN_MAX) return false;
        s_.gain = gain;
        return true;
    }

    public bool get_Gain(out ushort gain)
    {
        gain = 0;
        if (s_ == null) return false;
        gain = s_.gain;
        return true;
    }

    /// <summary>
    /// Selects an entry of the model's res.
    /// </summary>
    public bool put_eSize(uint index)
    {
        if (s_ == null || index >= dev_.model.preview) return false;
        s_.esize = index;
        return true;
    }

    public bool get_eSize(out uint index)
    {
        index = 0;
        if (s_ == null) return false;
        index = s_.esize;
        return true;
    }

    /// <summary>
    /// The size of the frames to come: the selected resolution, then OPTION_BINNING's software
    /// bin, rounded down to even.
    /// </summary>
    bool size(out int width, out int height)
    {
        width = height = 0;
        if (s_ == null || dev_.model.preview == 0) return false;
        int bin = s_.opt[eOPTION.OPTION_BINNING];
        width = (int)dev_.model.res[s_.esize].width / bin & ~1;
        height = (int)dev_.model.res[s_.esize].height / bin & ~1;
        return true;
    }

    public bool StartPullMode()
    {
        if (s_ == null || dev_.model.preview == 0) return false;
        s_.started = true;
        return true;
    }

    /// <summary>
    /// In software trigger mode, 1 starts an exposure and 0 cancels the one under way.
    /// </summary>
    public bool Trigger(ushort n)
    {
        if (s_ == null || !s_.started || s_.opt[eOPTION.OPTION_TRIGGER] != 1 || n > 1) return false;
        s_.triggered = (n == 1) ? DateTime.UtcNow : (DateTime?)null;
        return true;
    }

    /// <summary>
    /// The triggered frame, row by row, once its exposure time has passed; else null. A pixel is
    /// its position's brightness times the exposure time and the gain, summed over the software
    /// bin and capped at the bit depth's maximum.
    /// </summary>
    public ushort[] PullImage(out int width, out int height)
    {
        if (!size(out width, out height) || s_.triggered == null
            || (DateTime.UtcNow - s_.triggered.Value).TotalMilliseconds * 1000 < s_.expotime)
            return null;
        s_.triggered = null;
        int bin = s_.opt[eOPTION.OPTION_BINNING];
        int max = (0 != s_.opt[eOPTION.OPTION_BITDEPTH]) ? 65535 : 255;
        double scale = s_.expotime / 1e6 * s_.gain / 100;
        var pixels = new ushort[width * height];
        for (int y = 0; y < height; ++y)
            for (int x = 0; x < width; ++x)
            {
                double sum = 0;
                for (int j = y * bin; j < (y + 1) * bin; ++j)
                    for (int i = x * bin; i < (x + 1) * bin; ++i)
                        sum += 1000 + (i * 7 + j * 13) % 4000;
                pixels[y * width + x] = (ushort)Math.Min(max, sum * scale);
            }
        return pixels;
    }
}
