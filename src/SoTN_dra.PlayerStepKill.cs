using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs func_80113EE0, itself left out
// Function label: PlayerStepKill
[MethodImpl(MethodImplOptions.NoInlining)]
public static void PlayerStepKill(CpuContext c, IMemory m)
{
    // Runs one frame of the death sequence. It dispatches on the 16-bit step counter at
    // 2147942400+13318, which takes the values 0, 1, 2, 16, 17 and 18. Steps 3 to 15 and anything
    // above 18 run only the shared tail. A0 points to a flag word read in step 0, and A1 is
    // compared with 11 only in step 0.
    PSMemory a = (PSMemory) m;
    // The 40-byte frame holds S0 to S3 and RA. Every exit must pass through LabelA_10, which
    // restores them.
    c.SP -= 40u;
    a.WriteU32(c.SP + 24u, c.S2);
    c.S2 = c.A0;
    a.WriteU32(c.SP + 28u, c.S3);
    c.S3 = 0u;
    c.V1 = 2148073472u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)29728));
    c.V0 = 4u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = 2148073472u;
    c.S0 = c.S0 + unchecked((ushort)32028);
    c.At = 2147942400u;
    a.WriteU8(c.At + unchecked((ushort)13297), (byte) c.V0);
    c.V0 = 4095u;
    a.WriteU32(c.SP + 32u, c.RA);
    // When the word at 29728 is 4095 and the step is nonzero, the player is handed to step 17
    // through SetPlayerStep. The function then returns at once, skipping deceleration and the
    // tail.
    if (c.V1 != c.V0) {
        a.WriteU32(c.SP + 20u, c.S1);
    } else {
        a.WriteU32(c.SP + 20u, c.S1);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + unchecked((ushort)13318));
        if (c.V0 != 0) {
            c.A0 = 17u;
            c.RA = 2148619252u;
            SetPlayerStep(c, m);
            c.At = 2147942400u;
            a.WriteU32(c.At + unchecked((ushort)13284), 0u);
            c.At = 2147942400u;
            a.WriteU32(c.At + unchecked((ushort)13280), 0u);
            goto LabelA_10;
        }
    }
    c.S1 = 2147942400u;
    c.S1 = c.S1 + unchecked((ushort)13318);
    c.V1 = a.ReadU16(c.S1);
    c.V0 = 16u;
    if (c.V1 == c.V0) {
        c.V0 = unchecked((uint)((int) c.V1 < 17 ? 1 : 0));
    } else {
        c.V0 = unchecked((uint)((int) c.V1 < 17 ? 1 : 0));
        if (c.V0 == 0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = unchecked((uint)((int) c.V1 < 2 ? 1 : 0));
                goto LabelA_2;
            }
            c.V0 = unchecked((uint)((int) c.V1 < 2 ? 1 : 0));
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V0 = c.A1 << 16;
                    goto LabelA_0;
                }
                c.V0 = c.A1 << 16;
                goto LabelA_9;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.A3 = 0u;
                goto LabelA_3;
            }
            c.A3 = 0u;
            goto LabelA_9;
        }
        c.V0 = 18u;
        if (c.V1 == c.V0) {
            c.V0 = unchecked((uint)((int) c.V1 < 18 ? 1 : 0));
            goto LabelA_8;
        }
        c.V0 = unchecked((uint)((int) c.V1 < 18 ? 1 : 0));
        if (c.V0 != 0) {
            c.V0 = 5u;
            goto LabelA_5;
        }
        c.V0 = 5u;
        goto LabelA_9;
        // Step 0. A1 is taken as a signed 16-bit value. S3 is set on both paths, so the tail's
        // check of the halfword at 12178 applies only to this step.
        LabelA_0:
        c.V0 = unchecked((uint)((int) c.V0 >> 16));
        c.V1 = 11u;
        c.At = 2147942400u;
        a.WriteU32(c.At + unchecked((ushort)13284), 0u);
        c.At = 2147942400u;
        a.WriteU32(c.At + unchecked((ushort)13280), 0u);
        if (c.V0 != c.V1) {
            c.S3 = 1u;
        } else {
            c.S3 = 1u;
            c.V1 = c.S1 + unchecked((ushort)2962);
            c.A0 = 16u;
            c.A1 = 32u;
            // With A1 equal to 11, this scans 48 entries (indices 16 to 63, stride 188 bytes) for
            // one whose halfword at +38 is 32. A hit plays sound 1782, jumps straight to step 16
            // and skips the tail.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.V1 + unchecked((ushort)38));
                if (c.V0 == c.A1) {
                    c.A0 = c.A0 + 1u;
                    goto LabelA_7;
                }
                c.A0 = c.A0 + 1u;
                c.V0 = unchecked((uint)((int) c.A0 < 64 ? 1 : 0));
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + unchecked((ushort)188);
            }
            c.V1 = c.V1 + unchecked((ushort)188);
        }
        c.A0 = 1782u;
        c.RA = 2148619468u;
        PlaySfx(c, m);
        c.RA = 2148619476u;
        func_80113EE0(c, m);
        c.RA = 2148619484u;
        func_80113F7C(c, m);
        // The word at 13284 gets -212992 (0xFFFCC000), and step 1 adds 5632 to it each frame. A0
        // gets -81920 (0xFFFEC000).
        c.V0 = 4294705152u;
        c.V0 = c.V0 | unchecked((ushort)49152);
        c.A0 = 4294836224u;
        c.At = 2147942400u;
        a.WriteU32(c.At + unchecked((ushort)13284), c.V0);
        c.A0 = c.A0 | unchecked((ushort)49152);
        c.RA = 2148619512u;
        func_8010E3B8_dra(c, m);
        c.V0 = 192u;
        c.At = 2147942400u;
        a.WriteU8(c.At + unchecked((ushort)13444), (byte) c.V0);
        c.At = 2147942400u;
        a.WriteU16(c.At + unchecked((ushort)13302), (ushort) 0u);
        c.At = 2147942400u;
        a.WriteU16(c.At + unchecked((ushort)13306), (ushort) 0u);
        c.At = 2147942400u;
        a.WriteU16(c.At + unchecked((ushort)13304), (ushort) 0u);
        // The flag word picks one of four variants, in priority order 0x8000, 0x4000, 0x2000, then
        // none. Each variant chooses the func_80118C28_dra argument, two factory spawns, and the
        // mode word at 32748 (1, 2, 3, 0) that step 1 reads.
        c.A0 = a.ReadU32(c.S2);
        c.V0 = c.A0 & 32768u;
        if (c.V0 == 0) {
            c.V0 = c.A0 & 16384u;
        } else {
            c.V0 = c.A0 & 16384u;
            c.A0 = 3u;
            c.RA = 2148619576u;
            func_80118C28_dra(c, m);
            c.A1 = 5177344u;
            c.A1 = c.A1 | 44u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619600u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A1 = 131072u;
            c.A1 = c.A1 | 51u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619624u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.V0 = 1u;
            c.At = 2148728832u;
            a.WriteU32(c.At + unchecked((ushort)32748), c.V0);
            c.V0 = 128u;
            goto LabelA_1;
        }
        if (c.V0 == 0) {
            c.V0 = c.A0 & 8192u;
        } else {
            c.V0 = c.A0 & 8192u;
            c.A0 = 9u;
            c.RA = 2148619660u;
            func_80118C28_dra(c, m);
            c.A1 = 5832704u;
            c.A1 = c.A1 | 44u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619684u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A1 = 65536u;
            c.A1 = c.A1 | 45u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619708u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.V0 = 2u;
            c.At = 2148728832u;
            a.WriteU32(c.At + unchecked((ushort)32748), c.V0);
            c.V0 = 128u;
            goto LabelA_1;
        }
        if (c.V0 != 0) {
            c.A0 = 10u;
            c.RA = 2148619744u;
            func_80118C28_dra(c, m);
            c.A1 = 5898240u;
            c.A1 = c.A1 | 44u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619768u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A1 = 46u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619788u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.V0 = 3u;
            c.At = 2148728832u;
            a.WriteU32(c.At + unchecked((ushort)32748), c.V0);
            c.V0 = 48u;
            c.At = 2147942400u;
            // Only the 0x2000 variant writes 48 to the byte at 13296.
            a.WriteU8(c.At + unchecked((ushort)13296), (byte) c.V0);
            c.V0 = 128u;
        } else {
            c.A0 = 1u;
            c.RA = 2148619828u;
            func_80118C28_dra(c, m);
            c.A1 = 5439488u;
            c.A1 = c.A1 | 44u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619852u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A1 = 327680u;
            c.A1 = c.A1 | 49u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
            c.A2 = 0u;
            c.RA = 2148619876u;
            CreateEntFactoryFromEntity_dra(c, m);
            c.At = 2148728832u;
            a.WriteU32(c.At + unchecked((ushort)32748), 0u);
            c.V0 = 128u;
        }
        // The four 3-byte groups at S0+24, +28, +32 and +36 are set to 128, and S0+27 is set to 1.
        // Step 2 and step 18 clear S0+27, and so does PlayerStepUnk17 (32055 = 32028 + 27).
        LabelA_1:
        c.A0 = 2147942400u;
        c.A0 = c.A0 + unchecked((ushort)13318);
        a.WriteU8(c.S0 + 37, (byte) c.V0);
        a.WriteU8(c.S0 + 38, (byte) c.V0);
        a.WriteU8(c.S0 + 36, (byte) c.V0);
        a.WriteU8(c.S0 + 33, (byte) c.V0);
        a.WriteU8(c.S0 + 34, (byte) c.V0);
        a.WriteU8(c.S0 + 32, (byte) c.V0);
        a.WriteU8(c.S0 + 29, (byte) c.V0);
        a.WriteU8(c.S0 + 30, (byte) c.V0);
        a.WriteU8(c.S0 + 28, (byte) c.V0);
        a.WriteU8(c.S0 + 25, (byte) c.V0);
        a.WriteU8(c.S0 + 26, (byte) c.V0);
        a.WriteU8(c.S0 + 24, (byte) c.V0);
        c.V0 = a.ReadU16(c.A0);
        c.V1 = 1u;
        a.WriteU8(c.S0 + 27, (byte) c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A0, (ushort) c.V0);
        goto LabelA_9;
        // Step 1. In mode 0, byte 24 rises by one up to 248 and byte 25 falls by one down to 8.
        // Byte 24 is copied to 28, 32 and 36, and byte 25 to the other seven.
        LabelA_2:
        c.V0 = 2148728832u;
        c.V0 = a.ReadU32(c.V0 + unchecked((ushort)32748));
        if (c.V0 != 0) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            c.V0 = a.ReadU8(c.S0 + 24);
            c.V0 = unchecked((uint)(c.V0 < 248 ? 1 : 0));
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.S0 + 24);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S0 + 24, (byte) c.V0);
            }
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V0 = unchecked((uint)(c.V0 < 9 ? 1 : 0));
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.S0 + 25);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 25, (byte) c.V0);
            }
            c.V1 = a.ReadU8(c.S0 + 24);
            c.V0 = a.ReadU8(c.S0 + 25);
            a.WriteU8(c.S0 + 28, (byte) c.V1);
            a.WriteU8(c.S0 + 32, (byte) c.V1);
            a.WriteU8(c.S0 + 36, (byte) c.V1);
            a.WriteU8(c.S0 + 37, (byte) c.V0);
            a.WriteU8(c.S0 + 38, (byte) c.V0);
            a.WriteU8(c.S0 + 33, (byte) c.V0);
            a.WriteU8(c.S0 + 34, (byte) c.V0);
            a.WriteU8(c.S0 + 29, (byte) c.V0);
            a.WriteU8(c.S0 + 30, (byte) c.V0);
            a.WriteU8(c.S0 + 26, (byte) c.V0);
            c.V0 = 2148728832u;
            c.V0 = a.ReadU32(c.V0 + unchecked((ushort)32748));
            c.V0 = c.V0 - 1u;
        }
        // For mode 0, mode - 1 wraps to 0xFFFFFFFF, so this unsigned test holds only for modes 1
        // and 2. Those lower byte 25 to 8 and copy it to all twelve bytes.
        c.V0 = unchecked((uint)(c.V0 < 2 ? 1 : 0));
        if (c.V0 != 0) {
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V0 = unchecked((uint)(c.V0 < 9 ? 1 : 0));
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.S0 + 25);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 25, (byte) c.V0);
            }
            c.V0 = a.ReadU8(c.S0 + 25);
            a.WriteU8(c.S0 + 37, (byte) c.V0);
            a.WriteU8(c.S0 + 38, (byte) c.V0);
            a.WriteU8(c.S0 + 33, (byte) c.V0);
            a.WriteU8(c.S0 + 34, (byte) c.V0);
            a.WriteU8(c.S0 + 29, (byte) c.V0);
            a.WriteU8(c.S0 + 30, (byte) c.V0);
            a.WriteU8(c.S0 + 26, (byte) c.V0);
            a.WriteU8(c.S0 + 24, (byte) c.V0);
            a.WriteU8(c.S0 + 28, (byte) c.V0);
            a.WriteU8(c.S0 + 32, (byte) c.V0);
            a.WriteU8(c.S0 + 36, (byte) c.V0);
        }
        c.V1 = 2148728832u;
        c.V1 = a.ReadU32(c.V1 + unchecked((ushort)32748));
        c.V0 = 3u;
        // In mode 3, byte 25 rises by one while below 248 and is copied to 29, 33 and 37. Byte 24
        // is copied to the other seven.
        if (c.V1 == c.V0) {
            c.V0 = a.ReadU8(c.S0 + 24);
            c.V0 = unchecked((uint)(c.V0 < 248 ? 1 : 0));
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.S0 + 24);
                c.V0 = c.V0 - 1u;
                a.WriteU8(c.S0 + 24, (byte) c.V0);
            }
            c.V1 = a.ReadU8(c.S0 + 25);
            c.V0 = a.ReadU8(c.S0 + 24);
            c.V1 = unchecked((uint)(c.V1 < 248 ? 1 : 0));
            a.WriteU8(c.S0 + 26, (byte) c.V0);
            a.WriteU8(c.S0 + 30, (byte) c.V0);
            a.WriteU8(c.S0 + 34, (byte) c.V0);
            a.WriteU8(c.S0 + 38, (byte) c.V0);
            a.WriteU8(c.S0 + 28, (byte) c.V0);
            a.WriteU8(c.S0 + 32, (byte) c.V0);
            if (c.V1 == 0) {
                a.WriteU8(c.S0 + 36, (byte) c.V0);
            } else {
                a.WriteU8(c.S0 + 36, (byte) c.V0);
                c.V0 = a.ReadU8(c.S0 + 25);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S0 + 25, (byte) c.V0);
            }
            c.V0 = a.ReadU8(c.S0 + 25);
            a.WriteU8(c.S0 + 29, (byte) c.V0);
            a.WriteU8(c.S0 + 33, (byte) c.V0);
            a.WriteU8(c.S0 + 37, (byte) c.V0);
        }
        c.V1 = 2147942400u;
        c.V1 = c.V1 + unchecked((ushort)13284);
        c.V0 = a.ReadU32(c.V1);
        // If the sum exceeds 16384, it is reset to 4096. Starting from step 0's -212992, this
        // first happens after 41 frames (-212992 + 41 × 5632 = 17920).
        c.V0 = c.V0 + unchecked((ushort)5632);
        a.WriteU32(c.V1, c.V0);
        c.V0 = unchecked((uint)((int) c.V0 < 16385 ? 1 : 0));
        if (c.V0 != 0) {
            c.V0 = 4096u;
        } else {
            c.V0 = 4096u;
            a.WriteU32(c.V1, c.V0);
        }
        // Step 1 lasts until the signed halfword at 13354 turns negative. StoreImage then copies
        // the rectangle at A0 into the buffer at A1. The nibble counter at 32740 starts at 0, the
        // countdown at 32744 at 64, and the step advances to 2.
        c.V0 = 2147942400u;
        c.V0 = unchecked((uint)(short)a.ReadU16(c.V0 + unchecked((ushort)13354)));
        if ((int) c.V0 >= 0) {
            goto LabelA_9;
        }
        c.A0 = 2148204544u;
        c.A0 = c.A0 - unchecked((ushort)7888);
        c.A1 = 2148794368u;
        c.A1 = c.A1 - unchecked((ushort)25988);
        c.RA = 2148620444u;
        SoTN_main.StoreImage(c, m);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + unchecked((ushort)13318));
        c.V1 = 64u;
        c.At = 2148728832u;
        a.WriteU32(c.At + unchecked((ushort)32740), 0u);
        c.At = 2148728832u;
        a.WriteU32(c.At + unchecked((ushort)32744), c.V1);
        c.V0 = c.V0 + 1u;
        c.At = 2147942400u;
        a.WriteU16(c.At + unchecked((ushort)13318), (ushort) c.V0);
        goto LabelA_9;
        // Step 2 makes four passes per frame, each clearing one 4-bit half of 40 bytes of that
        // buffer. LoadImage then sends the buffer back. Counter bit 0 picks the half: odd keeps
        // the high nibble, even the low. Bits 1 to 3 add 0 to 7 bytes, and bits 4 to 7 add rows of
        // 64 bytes. The inner index i adds (i & 7) × 8 and (i >> 3) × 1024. For example, counter
        // 35 with i = 9 gives 1 + 128 + 8 + 1024 = 1161.
        LabelA_3:
        c.A1 = 2148794368u;
        c.A1 = c.A1 - unchecked((ushort)25988);
        do {
            Interrupts.Poll(c, m);
            c.V1 = 2148728832u;
            c.V1 = a.ReadU32(c.V1 + unchecked((ushort)32740));
            c.A0 = 0u;
            c.V0 = unchecked((uint)((int) c.V1 >> 1));
            c.V0 = c.V0 & 7u;
            c.A2 = c.V0 + c.A1;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 & 960u;
            c.A2 = c.A2 + c.V1;
            do {
                Interrupts.Poll(c, m);
                c.V0 = 2148728832u;
                c.V0 = a.ReadU32(c.V0 + unchecked((ushort)32740));
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) {
                    c.V0 = c.A0 & 7u;
                } else {
                    c.V0 = c.A0 & 7u;
                    c.V1 = unchecked((uint)((int) c.A0 >> 3));
                    c.V1 = c.V1 << 10;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU8(c.V1);
                    c.V0 = c.V0 & 240u;
                    goto LabelA_4;
                }
                c.V1 = unchecked((uint)((int) c.A0 >> 3));
                c.V1 = c.V1 << 10;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.A2;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU8(c.V1);
                c.V0 = c.V0 & 15u;
                LabelA_4:
                a.WriteU8(c.V1, (byte) c.V0);
                c.A0 = c.A0 + 1u;
                c.V0 = unchecked((uint)((int) c.A0 < 40 ? 1 : 0));
            } while (c.V0 != 0);
            c.V0 = 2148728832u;
            c.V0 = a.ReadU32(c.V0 + unchecked((ushort)32740));
            c.A3 = c.A3 + 1u;
            // Adding 35 modulo 256 visits all 256 counter values, because 35 is odd. 64 frames × 4
            // passes is exactly one cycle, so by the end each nibble of the 5120 bytes reached has
            // been cleared once.
            c.V0 = c.V0 + 35u;
            c.V0 = c.V0 & 255u;
            c.At = 2148728832u;
            a.WriteU32(c.At + unchecked((ushort)32740), c.V0);
            c.V0 = unchecked((uint)((int) c.A3 < 4 ? 1 : 0));
        } while (c.V0 != 0);
        c.A0 = 2148204544u;
        c.A0 = c.A0 - unchecked((ushort)7888);
        c.RA = 2148620700u;
        SoTN_main.LoadImage(c, m);
        c.V0 = 2148728832u;
        c.V0 = a.ReadU32(c.V0 + unchecked((ushort)32744));
        c.V0 = c.V0 - 1u;
        c.At = 2148728832u;
        a.WriteU32(c.At + unchecked((ushort)32744), c.V0);
        if (c.V0 != 0) {
            c.V0 = 128u;
            goto LabelA_9;
        }
        // After the 64th frame, the word at 13284 and S0+27 are cleared and the step parks at 128,
        // where only the tail runs.
        c.V0 = 128u;
        c.At = 2147942400u;
        a.WriteU32(c.At + unchecked((ushort)13284), 0u);
        a.WriteU8(c.S0 + 27, (byte) 0);
        c.At = 2147942400u;
        a.WriteU16(c.At + unchecked((ushort)13318), (ushort) c.V0);
        goto LabelA_9;
    }
    // Step 16 starts an 80-frame countdown at 32752 and advances to 17.
    c.V0 = a.ReadU16(c.S1);
    c.V1 = 80u;
    c.At = 2148728832u;
    a.WriteU32(c.At + unchecked((ushort)32752), c.V1);
    c.V0 = c.V0 + 1u;
    goto LabelA_6;
    // Step 17 writes 5 to the halfword at 12158 every frame.
    LabelA_5:
    c.V1 = 2148728832u;
    c.V1 = a.ReadU32(c.V1 + unchecked((ushort)32752));
    c.At = 2147942400u;
    a.WriteU16(c.At + unchecked((ushort)12158), (ushort) c.V0);
    // Rounding toward zero to a multiple of 16 equals countdown - 7 only when the countdown is 16k
    // + 7. Sound 1544 therefore plays at 71, 55, 39, 23 and 7, five times in total.
    if ((int) c.V1 >= 0) {
        c.V0 = c.V1;
    } else {
        c.V0 = c.V1;
        c.V0 = c.V1 + 15u;
    }
    c.V0 = unchecked((uint)((int) c.V0 >> 4));
    c.V0 = c.V0 << 4;
    c.V1 = c.V1 - 7u;
    if (c.V0 != c.V1) {
        c.V0 = 4096u;
    } else {
        c.V0 = 4096u;
        c.At = 2147942400u;
        a.WriteU32(c.At + unchecked((ushort)12012), c.V0);
        c.A0 = 1544u;
        c.RA = 2148620848u;
        PlaySfx(c, m);
    }
    c.V0 = 2148728832u;
    c.V0 = a.ReadU32(c.V0 + unchecked((ushort)32752));
    c.V0 = c.V0 - 1u;
    c.At = 2148728832u;
    a.WriteU32(c.At + unchecked((ushort)32752), c.V0);
    if (c.V0 != 0) {
        c.A0 = 62u;
        goto LabelA_9;
    }
    // When the countdown reaches zero, the halfword at 13358 is ORed into the one at A2, 33037
    // goes to 13294, animation 62 starts, a factory spawns, and the step moves to 18.
    c.A0 = 62u;
    c.A2 = 2148204544u;
    c.A2 = c.A2 - unchecked((ushort)942);
    c.V1 = a.ReadU16(c.A2);
    c.A1 = 2147942400u;
    c.A1 = a.ReadU16(c.A1 + unchecked((ushort)13358));
    c.V0 = 33037u;
    c.At = 2147942400u;
    a.WriteU16(c.At + unchecked((ushort)13294), (ushort) c.V0);
    c.V1 = c.V1 | c.A1;
    a.WriteU16(c.A2, (ushort) c.V1);
    c.RA = 2148620924u;
    SetPlayerAnim(c, m);
    c.A1 = 196608u;
    c.A1 = c.A1 | 16u;
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - unchecked((ushort)15432));
    c.A2 = 0u;
    c.RA = 2148620948u;
    CreateEntFactoryFromEntity_dra(c, m);
    c.V0 = a.ReadU16(c.S1);
    c.V0 = c.V0 + 1u;
    LabelA_6:
    a.WriteU16(c.S1, (ushort) c.V0);
    goto LabelA_9;
    LabelA_7:
    c.A0 = 1782u;
    c.RA = 2148620976u;
    PlaySfx(c, m);
    c.V0 = 16u;
    c.At = 2147942400u;
    a.WriteU16(c.At + unchecked((ushort)13318), (ushort) c.V0);
    goto LabelA_10;
    // Step 18. While the halfword at 13354 is negative, S0+27 is cleared and 128 is written to
    // offset 46 of the entity stored at 2147942400-15432.
    LabelA_8:
    c.V0 = 2147942400u;
    c.V0 = unchecked((uint)(short)a.ReadU16(c.V0 + unchecked((ushort)13354)));
    if ((int) c.V0 >= 0) {
        c.V0 = 128u;
    } else {
        c.V0 = 128u;
        a.WriteU8(c.S0 + 27, (byte) 0);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - unchecked((ushort)15432));
        a.WriteU16(c.V1 + unchecked((ushort)46), (ushort) c.V0);
    }
    // Shared tail for every path except the two early returns.
    LabelA_9:
    c.A0 = 1024u;
    c.RA = 2148621044u;
    DecelerateX_dra(c, m);
    c.A0 = 2147942400u;
    c.A0 = c.A0 + unchecked((ushort)13352);
    c.V0 = a.ReadU16(c.A0);
    c.V0 = unchecked((uint)(c.V0 < 15 ? 1 : 0));
    // This runs only when the halfword at 13352 is at least 15. The 32-bit read also covers the
    // halfword at 13354, so matching 65558 (0x10016) means the values 22 and 1. That adds an extra
    // -256 per frame.
    if (c.V0 != 0) {
        c.V1 = 65536u;
    } else {
        c.V1 = 65536u;
        c.V0 = a.ReadU32(c.A0);
        c.V1 = c.V1 | 22u;
        if (c.V0 == c.V1) {
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + unchecked((ushort)13302));
            c.V0 = c.V0 - 256u;
            c.At = 2147942400u;
            a.WriteU16(c.At + unchecked((ushort)13302), (ushort) c.V0);
        }
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + unchecked((ushort)13302));
        // The halfword drops by 6 per frame and is clamped at -640. From step 0's 0, the clamp is
        // reached after 107 frames (-642), or after 3 frames (-786) with the extra -256.
        c.V0 = c.V0 - 6u;
        c.At = 2147942400u;
        a.WriteU16(c.At + unchecked((ushort)13302), (ushort) c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int) c.V0 >> 16));
        c.V0 = unchecked((uint)((int) c.V0 < -640 ? 1 : 0));
        if (c.V0 == 0) {
            c.V0 = 4294966656u;
        } else {
            c.V0 = 4294966656u;
            c.At = 2147942400u;
            a.WriteU16(c.At + unchecked((ushort)13302), (ushort) c.V0);
        }
    }
    // Here a nonzero halfword at 12178 cancels the -212992 that step 0 has just stored at 13284.
    if (c.S3 != 0) {
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + unchecked((ushort)12178));
        if (c.V0 != 0) {
            c.At = 2147942400u;
            a.WriteU32(c.At + unchecked((ushort)13284), 0u);
        }
    }
    LabelA_10:
    c.RA = a.ReadU32(c.SP + 32u);
    c.S3 = a.ReadU32(c.SP + 28u);
    c.S2 = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 40u;
    return;
}
#endif

}
