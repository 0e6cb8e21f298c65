using System;

using NINT = System.Int32;
using NUINT = System.UInt32;
using SV_POINTER = System.IntPtr;
using char16_t = System.Char;
using uint8_t = System.Byte;
using uint16_t = System.UInt16;
using uint32_t = System.UInt32;
using uint64_t = System.UInt64;
using int32_t = System.Int32;
using int64_t = System.Int64;
using NSRESULT = System.Int32;
using size_t = System.UInt32;
using SVBBOOL = System.Int32;
using NBool = System.Boolean;
using eVARTYPE = System.Int32;
using eCOLORID = System.Int32;
using System.Windows.Forms;

internal partial class Tcam : IDisposable
{
    /// <summary>
    /// Option codes are passed as unsigned 32-bit values. A member without an explicit number takes
    /// the previous value plus one. Inserting or reordering a member therefore shifts every code
    /// after it, up to the next explicit assignment. Add new options only just before an explicit
    /// number or at the end.
    /// </summary>
    public enum eOPTION: NUINT
    {
        OPTION_NOFRAME_TIMEOUT = 1,         /* vartype: lVal,  0 for disable, non-zero for enable */
        /// <summary>
        /// Takes code 2 by counting on from the explicit 1 above.
        /// </summary>
        OPTION_THREAD_PRIORITY,             /* vartype: lVal,  default: 2. 0 for THREAD_PRIORITY_NORMAL,  1 for THREAD_PRIORITY_ABOVE_NORMAL,  2 for THREAD_PRIORITY_HIGHEST */
        /// <summary>
        /// The explicit 4 leaves code 3 unassigned. Without it RAW would become 3 and every
        /// following code would drop by one.
        /// </summary>
        OPTION_RAW = 4,                     /* vartype: bVal,  0 for demosaic, non-zero for raw data */
        OPTION_HISTOGRAM,                   /* vartype: bVal,  non-zero for enable, 0 for disable */
        OPTION_BITDEPTH,                    /* vartype: bVal,  0 for 8 bits per pixel, non-zero for 16 bits per pixel */
        OPTION_FAN,                         /* vartype: lVal,  non-zero to turn on the fan, 0 to turn off, -1 will restore to factory settings (the fan will be automatically turned off when the temperature is less than the dew point) */
        OPTION_TEC,                         /* vartype: bVal,  non-zero to turn on the tec, 0 to turn off, -1 will restore to factory settings */
        OPTION_LINEAR,                      /* vartype: pVal,  which is a pointer to an 8 bit lookup table just like Windows GDI. */
        OPTION_CURVE,                       /* vartype: pVal,  which is a pointer to a lookup table like 'unsigned short LUT[65536]', LUT[0] = 0, so it can not modify the black level. */
        OPTION_TRIGGER,                     /* vartype: lVal,  0 for continuous mode; 1 for software or simulated trigger mode; 2 for external hardware trigger mode; 3 for external hardware trigger mode; 4 for double triggered mode */
        OPTION_RGB,                         /* vartype: bVal,  0 => RGB24; 1 => enable RGB48; 2 => RGB32; 3 => 8 Bits Gray (only for mono camera); 4 => 16 Bits Gray (only for mono camera); 5 => 16 Bits BAYER (only for color camera, the output is same as RAW16 without subsequent processing) */
        OPTION_COLORMATIX,                  /* vartype: pVal,  color matrix for digital color space convertion, the first three for red, the second three for green, the last three for blue, only for color camera */
        OPTION_WBGAIN,                      /* vartype: pVal,  white balance gain, the first for red, the second for green, the last for blue, only for color camera */
        /// <summary>
        /// Example: a target of -10.5 degrees is passed as -105.
        /// </summary>
        OPTION_TECTARGET,                   /* vartype: lVal,  tec target (measured in 0.1 degree) */
        OPTION_AUTOEXP_POLICY,              /* vartype: lVal,  auto exposure policy */
        OPTION_FRAMERATE,                   /* vartype: lVal,  limit the frame rate, range=[0, 63], the default value 0 means no limit */
        OPTION_DEMOSAIC,                    /* vartype: lVal,  demosaic method for both video and still image: 0 = BILINEAR, 1 = VNG(Variable Number of Gradients), 2 = PPG(Patterned Pixel Grouping), 3 = AHD(Adaptive Homogeneity Directed), 4 = EA(Edge Aware)  */
        OPTION_DEMOSAIC_VIDEO,              /* vartype: lVal,  demosaic method for video */
        OPTION_DEMOSAIC_STILL,              /* vartype: lVal,  demosaic method for still image */
        OPTION_BLACKLEVEL,                  /* vartype: lVal,  black level */
        OPTION_MULTITHREAD,                 /* vartype: bVal,  multithread image processing */
        OPTION_BINNING,                     /* vartype: lVal,  (0x0001|0x0002|0x0004|0x0008) */
        OPTION_ROTATE,                      /* vartype: lVal,  rotate clockwise: 0, 90, 180, 270 */
        OPTION_CG,                          /* vartype: lVal,  Conversion Gain: HCG, LCG */
        OPTION_PIXEL_FORMAT,                /* vartype: lVal,  pixel format*/
        /// <summary>
        /// Example: 0xff000008 sets the average number to 8.
        /// </summary>
        OPTION_FFC,                         /* vartype: lVal,  flat field correction
                                                   set:
                                                        0: disable
                                                        1: enable
                                                        -1: reset
                                                        (0xff000000 | n): set the average number to n, ignore Flat Field Frame if n > 0
                                                        (0xfe000000 | n): set the sequence number to n, used for timelapse, ignore Flat Field Frame if n > 0
                                                   get:
                                                        (0x00000001 | 0x80000000): flat field frame firstly
                                                        (0x00000002 | 0x80000000): dark field frame firstly
                                                        (0x00000003 | 0x80000000): partial flat field frame
                                                        (0x00000004 | 0x80000000): partial dark field frame
                                                */
        OPTION_DDR_DEPTH,                   /* vartype: lVal,  the number of the frames that DDR can cache
                                                   1: DDR cache only one frame
                                                   0: Auto:
                                                        ->one for video mode when auto exposure is enabled
                                                        ->full capacity for others
                                                   -1: DDR can cache frames to full capacity
                                        */
        OPTION_DFC,                         /* vartype: lVal,  dark field correction
                                                -1: reset
                                                0 : disable
                                                1 : enable
        */
        OPTION_SHARPENING,                  /* vartype: pVal,  sharpening, which is a pointer point to 4 bytes struct: threshold, factor, r, radius. eg: threshold(uint8_t) + factor(uint8_t) + r(uint8_t) + radius(uint8_t) */
        OPTION_FACTORY,                     /* vartype: bVal,  0 => factory options, 1 => read back exposure and gain parameters. */
        OPTION_TEC_VOLTAGE,                 /* vartype: lVal,  get tec voltage */
        OPTION_TEC_VOLTAGE_MAX,             /* vartype: lVal,  get maximum tec voltage */
        OPTION_DEVICE_RESET,                /* vartype: lVal,  reset device */
        OPTION_UPSIDE_DOWN,                 /* vartype: lVal,  upsdide down: 0 = disable, 1(0xff) = enable, -1 = default, 2 = HORIZONTALFLIP, 4 = VERTICALFLIP */
        OPTION_FOCUSPOS,                    /* vartype: lVal,  focus positon */
        OPTION_AFMODE,                      /* vartype: lVal,  auto focus mode */
        /// <summary>
        /// The explicit 39 leaves 38 unassigned; the members above run from 4 through 37 by
        /// counting.
        /// </summary>
        OPTION_AFSTATUS = 39,               /* vartype: lVal,  auto focus status: 0 = IDLE, 1 = FOCUSING, 2 = SUCCEEDED, 3 = FAILED, valid only when auto focus mode is on */
        OPTION_TESTPATTERN,                 /* vartype: lVal,  test pattern: 0 = disable, 1 = testpattern, 2 = framecount */
        OPTION_AUTOEXP_THRESHOLD,           /* vartype: lVal,  auto exposure threshold */
        OPTION_BYTEORDER,                   /* vartype: lVal,  byteorder of the image data: 0 => RGB, 1 => BGR */
        OPTION_NOPACKET_TIMEOUT,            /* vartype: lVal,  no-packet timeout */
        OPTION_MAX_PRECISE_FRAMERATE,       /* vartype: lVal,  max precise frame rate (get only), (us) */
        /// <summary>
        /// Example: 30 fps is written as 300.
        /// </summary>
        OPTION_PRECISE_FRAMERATE,           /* vartype: lVal,  precise frame rate current value:(10*fps), 0 means disable precise frame rate (get/set) */
        OPTION_BANDWIDTH,                   /* vartype: lVal,  bandwidth, [1-100] */
        OPTION_RELOAD,                      /* software only: reload last frame, vartype: NULL */
        OPTION_CALLBACK_THREAD,             /* callback call in threadpool thread (0, 1, default 0). eCALLBACK_STAGE */
        OPTION_FRONTEND_DEQUE_LENGTH,       /* default 3, min 2 */
        /// <summary>
        /// This alias has the same code as OPTION_FRONTEND_DEQUE_LENGTH (49). The next member
        /// continues from it, so OPTION_MIN_PRECISE_FRAMERATE is 50.
        /// </summary>
        OPTION_FRAME_DEQUE_LENGTH = OPTION_FRONTEND_DEQUE_LENGTH,
        OPTION_MIN_PRECISE_FRAMERATE,       /* vartype: lVal,  min precise frame rate (get only), (us) */
        OPTION_SEQUENCER_ONOFF,             /* vartype: lVal,  0 = OFF, 1 = ON */
        OPTION_SEQUENCER_NUMBER,            /* vartype: lVal,  max = 16 */
        /// <summary>
        /// These high codes each set one bit far above the sequential range, which leaves the low
        /// bits free for a group index. Example: exposure time for group 3 is 0x01000003. With at
        /// most 16 groups the index never reaches the flag bit.
        /// </summary>
        OPTION_SEQUENCER_EXPOTIME   = 0x01000000,   /* (OPTION_SEQUENCER_EXPOTIME | n): vartype: lVal, set exposure time for Nth(n = 0, 1, ..., OPTION_SEQUENCER_NUMBER - 1) group, this value is used only if sequencer is on (OPTION_SEQUENCER_ONOFF = 1) */
        OPTION_SEQUENCER_EXPOGAIN   = 0x02000000,   /* (OPTION_SEQUENCER_EXPOGAIN | n): vartype: lVal, set (analog) gain for Nth(n = 0, 1, ..., OPTION_SEQUENCER_NUMBER - 1) group, this value is used only if sequencer is on (OPTION_SEQUENCER_ONOFF = 1) */
        /// <summary>
        /// The explicit 53 restarts the sequential range. Without it this member would follow
        /// 0x02000000 and become 0x02000001.
        /// </summary>
        OPTION_DENOISE = 53,                /* vartype: lVal,  denoise level, valid value: [1, 128]  */
        OPTION_HEAT_MAX,                    /* vartype: lVal,  heat to max */
        OPTION_HEAT,                        /* vartype: lVal,  heat to prserve the temperature of lens to avoid fog */
        OPTION_LOW_NOISE,                   /* vartype: lVal,  low noise mode*/
        OPTION_POWER,                       /* vartype: lVal,  get power consumption, unit: milliwatt */
        OPTION_GLOBAL_RESET_MODE,           /* vartype: lVal,  global reset mode*/
        OPTION_OPEN_ERRORCODE,              /* vartype: PVal,  open the camera successfully but failed to intial the processing engine or other failure: get the error code */
        /// <summary>
        /// The explicit 61 leaves 60 unassigned.
        /// </summary>
        OPTION_FLUSH = 61,                  /* hardware level, the number of frames to be flushed before the next snap */
        OPTION_NUMBER_DROP_FRAME,           /* get how many frames have been dropped because the number of video frames breaches OPTION_FRAME_DEQUE_LENGTH */
        OPTION_DUMP_CFG,                    /* vartype: bVal */
        OPTION_DEFECT_PIXEL,                /* vartype: lVal, eDEFECT */
        OPTION_BACKEND_DEQUE_LENGTH,        /* video frame count of backend */
        OPTION_LIGHTSOURCE_MAX,             /* vartype: lVal, lamp box brightness maximum value */
        OPTION_LIGHTSOURCE,                 /* vartype: lVal, lamp box brightness current value */
        OPTION_HEARTBEAT,                   /* vartype: lVal, heartbeat interval, in milliseconds. default is 1000ms. */
        OPTION_FRONTEND_DEQUE_CURRENT,      /* vartype: lVal, get the number of frames currently cached in the frontend */
        OPTION_BACKEND_DEQUE_CURRENT,       /* vartype: lVal, get the number of frames currently cached in the backend */
        /// <summary>
        /// This is another single high bit, so the next member must restore the sequence;
        /// PACKET_NUMBER = 71 does that.
        /// </summary>
        OPTION_EVENT_HARDWARE = 0x04000000, /* vartype: lVal, set/get hardware event */
        OPTION_PACKET_NUMBER = 71,          /* get the transfer packet number. from 0 to N-1 */
        OPTION_FILTERWHEEL_SLOT,            /* configurate the number of filter wheel position */
        OPTION_FILTERWHEEL_POSITION,        /* set/get filter wheel position */
        OPTION_AUTOEXPOSURE_PERCENT,        /* eg: 60 means the expectation of brightness is 60% * OPTION_MAX percent */
        OPTION_ANTI_SHUTTER_EFFECT,
        OPTION_CHAMBER_HT,
        OPTION_ENV_HT,
        OPTION_EXPOSURE_PRE_DELAY,          /* us */
        OPTION_EXPOSURE_POST_DELAY,
        OPTION_AUTOEXPO_CONV,               /* Convergence speed of automatic exposure. */
        OPTION_AUTOEXPO_TRIGGER,
        OPTION_LINE_PRE_DELAY,          /* us */
        OPTION_LINE_POST_DELAY,
        OPTION_TEC_VOLTAGE_MAX_RANGE,       /* vartype: lVal,  get tec voltage max range*/
        OPTION_HIGH_FULLWELL,               /* high fullwell mode */
        OPTION_DYNAMIC_DEFECT,              /* get the dynamic defect. how many value */
        OPTION_HDR_KB,
        /// <summary>
        /// Example: a threshold of 1024 divides raw by 0.5, which doubles it; 2048 leaves raw
        /// unchanged.
        /// </summary>
        OPTION_HDR_THRESHOLD,               /* HDR: raw-> ((float)raw / ((float)threshold / 2048); */
        /// <summary>
        /// The explicit 90 leaves 89 unassigned.
        /// </summary>
        OPTION_GIGETIMEOUT = 90,
        OPTION_EEPROM_SIZE,
        OPTION_OVERCLOCK_MAX,
        OPTION_OVERCLOCK,
        OPTION_RESET_SENSOR,
        OPTION_ISP,
        OPTION_AUTOEXP_EXPOTIME_DAMP,
        OPTION_AUTOEXP_GAIN_DAMP,

        OPTION_MOTOR_NUMBER,
        /// <summary>
        /// This high-bit code sits inside the sequential list, so the member after it needs an
        /// explicit number (99).
        /// </summary>
        OPTION_MOTOR_POS            = 0x10000000,

        OPTION_PSEUDO_COLOR_START = 99,
        OPTION_PSEUDO_COLOR_END,
        OPTION_PSEUDO_COLOR_ENABLE,

        OPTION_LOW_POWERCONSUMPTION,
        OPTION_FPNC,
        OPTION_OVEREXP_POLICY,
        OPTION_READOUT_MODE,
        OPTION_TAILLIGHT,

        OPTION_LENSSTATE,

        OPTION_AWB_CONTINUOUS,

        OPTION_TECTARGET_RANGE,

        OPTION_CDS,

        OPTION_LOW_POWER_EXPOTIME,

        OPTION_ZERO_OFFSET,

        OPTION_GVCP_TIMEOUT,
        OPTION_GVCP_RETRY,
        OPTION_GVSP_WAIT_PERCENT,

        OPTION_RESET_SEQ_TIMESTAMP,
        OPTION_TRIGGER_CANCEL_MODE,

        OPTION_MECHANICALSHUTTER,

        OPTION_LINE_TIME,

        OPTION_ZERO_PADDING,

        OPTION_UPTIME,

        OPTION_BITRANGE,

        OPTION_MODE_SEQ_TIMESTAMP,

        OPTION_TIMED_TRIGGER_NUM,
        /// <summary>
        /// These are two separate high bits. OPTION_AUTOEXP_THLD_TRIGGER is pinned to 125 so the
        /// sequence resumes after OPTION_TIMED_TRIGGER_NUM (124).
        /// </summary>
        OPTION_TIMED_TRIGGER_LOW    = 0x20000000,
        OPTION_TIMED_TRIGGER_HIGH   = 0x40000000,

        OPTION_AUTOEXP_THLD_TRIGGER = 125,

        OPTION_LANE,
        OPTION_VOLTAGEBIAS,
        OPTION_VOLTAGEBIAS_RANGE,

        OPTION_READ_TIME,

        OPTION_ALL_EXPO_TIME,

        OPTION_CAMERA_PERIOD,

        OPTION_FRONTEND_FULL,
        OPTION_BACKEND_FULL,

        OPTION_GPS,

        OPTION_LINE_LENGTH,

        OPTION_SCAN_DIRECTION,

        OPTION_BLACKLEVEL_AUTOADJUST,

        OPTION_USER_SET,

        /// <summary>
        /// 0x1001 (4097) lies outside the sequential range. ANTI_BLOOMING is pinned to 139 so the
        /// sequence resumes after USER_SET (138).
        /// </summary>
        OPTION_DIGITAL_GAIN           = 0x1001,

        OPTION_ANTI_BLOOMING = 139,
        OPTION_ANTI_BLOOMING_MAX,
    }

    /// <summary>
    /// Codes count up from 0 in declaration order and end at RAW10PACK = 19. Appending keeps
    /// existing codes; inserting shifts them.
    /// </summary>
    public enum ePIXELFORMAT: uint32_t
    {
        PIXELFORMAT_RAW8 = 0,
        PIXELFORMAT_RAW10,
        PIXELFORMAT_RAW12,
        PIXELFORMAT_RAW14,
        PIXELFORMAT_RAW16,
        PIXELFORMAT_YUV411,
        PIXELFORMAT_VUYY,
        PIXELFORMAT_YUV444,
        PIXELFORMAT_RGB888,
        PIXELFORMAT_GMCY8,

        PIXELFORMAT_GMCY12,
        PIXELFORMAT_UYVY,
        PIXELFORMAT_RAW12PACK,
        PIXELFORMAT_RAW11,
        PIXELFORMAT_HDR8HL,
        PIXELFORMAT_HDR10HL,
        PIXELFORMAT_HDR11HL,
        PIXELFORMAT_HDR12HL,
        PIXELFORMAT_HDR14HL,
        PIXELFORMAT_RAW10PACK
    }
}
