/*
 * Three routines run against the emulated CPU context and memory: a palette blender, a positional
 * sound trigger and a popup state machine. Each one saves the registers it overwrites in a stack
 * frame and restores them before returning. ClutLerp_rnz0 mixes two 16-colour tables over a number
 * of steps. It uploads each mixed row with LoadImage and stores the matching GetClut result in a
 * halfword table. PlaySfxPositional_rnz0 turns a position into pan and volume and calls a routine
 * through a stored pointer; StageNamePopupDissolver_rnz0 uses a state byte of the object at A0 to
 * pick which fields to move.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        // ClutLerp_rnz0 — blends two 16-colour CLUTs over several steps and uploads each step
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_rnz0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // The 96-byte frame holds the saved registers at SP+64..95, a 16-colour buffer at
            // SP+16 and the upload rectangle at SP+48.
            c.SP = c.SP - 96u;
            ps.WriteU32(c.SP + 84u, c.S5);
            // SP+112 is the caller's SP+16, so this is a stack-passed argument, used below as the
            // first index into the output table.
            c.S5 = ps.ReadU16(c.SP + 112u);
            ps.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;
            ps.WriteU32(c.SP + 92u, c.RA);
            ps.WriteU32(c.SP + 88u, c.S6);
            ps.WriteU32(c.SP + 80u, c.S4);
            ps.WriteU32(c.SP + 76u, c.S3);
            ps.WriteU32(c.SP + 68u, c.S1);
            // The first halfword of the struct at A0 becomes the rectangle's x, and its second
            // halfword is the base y.
            c.V1 = ps.ReadU16(c.S2 + 0u);
            c.V0 = 16u;
            // The rectangle is 16 wide and 1 high, which is one 16-colour row per step.
            ps.WriteU16(c.SP + 52u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535u;
            c.A1 = c.A1 << 5;
            ps.WriteU16(c.SP + 54u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2147942400u;
            c.V0 = c.V0 - 13364u;
            // Each table entry is 32 bytes (16 halfword colours), so A1 selects the source entry
            // and A2 selects the target entry.
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // S1 is the step count; when it is zero or negative, only the rectangle x is stored
            // and nothing is uploaded or recorded.
            if ((int)(c.S1) <= 0)
            {
                ps.WriteU16(c.SP + 48u, (ushort)(c.V1 & 0xFFFFu));
            }
            else
            {
                ps.WriteU16(c.SP + 48u, (ushort)(c.V1 & 0xFFFFu));
                c.S6 = 4096u;
                // V0 is step<<12, the numerator of the fixed-point blend weight.
                c.V0 = c.S0 << 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    {
                        if (c.S1 != 0u) {
                            // This emulates signed division, including the overflow rule for
                            // 0x80000000 / -1.
                            if (c.V0 == 2147483648u && c.S1 == 0xFFFFFFFFu) { c.LO = 2147483648u; c.HI = 0; }
                            else { c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1); }
                        }
                        // S1 is positive on this path, so neither Break call is reached.
                        if (c.S1 == 0u) { Bios.Break(c, m); }
                        c.At = 4294967295u;
                        if (c.S1 != c.At) { c.At = 2147483648u; }
                        else { c.At = 2147483648u; if (c.V0 == c.At) { Bios.Break(c, m); } }
                        // T5 is the target weight and T6 the source weight, in 1/4096 units: with
                        // S1 = 4 and step 1, T5 = 4096/4 = 1024 and T6 = 3072.
                        c.T5 = c.LO;
                        c.T4 = 0u;
                        c.T3 = c.S3;
                        c.T2 = c.S4;
                        c.T6 = c.S6 - c.T5;
                    }
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Each colour is split into three 5-bit fields (bits 0-4, 5-9 and 10-14),
                        // and each field is weighted separately.
                        c.A1 = ps.ReadU16(c.T2 + 0u);
                        c.V0 = c.A1 & 31u;
                        { long __p = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.T0 = ps.ReadU16(c.T3 + 0u);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        { long __p = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.A0 = ps.ReadU16(c.T2 + 0u);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        { long __p = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.V1 = ps.ReadU16(c.T3 + 0u);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        { long __p = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        { long __p = (long)(int)c.A0 * (long)(int)c.T6; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 of the result is set if either input colour has it set.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        { long __p = (long)(int)c.V1 * (long)(int)c.T5; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        // A worked field: source 31, target 0, T6 = 3072, gives (31*3072 + 0)>>12
                        // = 95232>>12 = 23.
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // The buffer slot address is taken from T4 before the increment, so colour
                        // n goes to SP+16+2n.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (c.T4 < 16u) ? 1u : 0u;
                        // The loop exits after computing the 16th colour but before writing it;
                        // the write after the loop stores that last colour.
                        if (c.V0 == 0u) { break; }
                        ps.WriteU16(c.V1 + 0u, (ushort)(c.A1 & 0xFFFFu));
                    }
                    ps.WriteU16(c.V1 + 0u, (ushort)(c.A1 & 0xFFFFu));
                    c.A0 = c.SP + 48u;
                    // y is the base y plus the step number, so each step fills its own row.
                    c.V0 = ps.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    ps.WriteU16(c.SP + 50u, (ushort)(c.V0 & 0xFFFFu));
                    c.RA = 2149277824u; // call_16
                    // LoadImage gets the rectangle at SP+48 in A0 and the colour buffer at SP+16
                    // in A1.
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)ps.ReadU16(c.SP + 48u);
                    c.A1 = (uint)(short)ps.ReadU16(c.SP + 50u);
                    c.RA = 2149277840u; // call_17
                    // GetClut is passed the row's x and y, sign-extended, and its result in V0 is
                    // stored just below.
                    SoTN_main.GetClut(c, m);
                    // The GetClut result goes to halfword index S5+S0 of a global table, one entry
                    // per step.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u;
                    c.At = c.At + c.V1;
                    ps.WriteU16(c.At - 16124u, (ushort)(c.V0 & 0xFFFFu));
                    // Steps run from 0 to S1-1, so the last uploaded row has target weight
                    // (S1-1)*4096/S1, for example 3072 of 4096 when S1 = 4.
                    c.V0 = (c.S0 < c.S1) ? 1u : 0u;
                    if (c.V0 == 0u) { break; }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // The registers are restored from the same slots they were saved to, then the frame is
            // released.
            c.RA = ps.ReadU32(c.SP + 92u);
            c.S6 = ps.ReadU32(c.SP + 88u);
            c.S5 = ps.ReadU32(c.SP + 84u);
            c.S4 = ps.ReadU32(c.SP + 80u);
            c.S3 = ps.ReadU32(c.SP + 76u);
            c.S2 = ps.ReadU32(c.SP + 72u);
            c.S1 = ps.ReadU32(c.SP + 68u);
            c.S0 = ps.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        // PlaySfxPositional_rnz0 — derives pan and volume from a screen position, then plays the sound
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_rnz0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 2147942400u;
            // A pointer is loaded from a global slot; the signed halfwords at +2 and +6 of the
            // object it points to are used as x and y.
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.RA);
            c.V0 = (uint)(short)(ps.ReadU16(c.V0 + 2u));
            // A1 is the horizontal offset from 128, and its sign later sets the pan direction.
            c.A1 = c.V0 - 128u;
            if ((int)c.A1 >= 0) { c.V0 = c.A1; }
            else { c.V0 = c.A1; c.V0 = 0u - c.V0; }
            // The pan magnitude is (|dx|-32)>>5, clamped to 0..8: for x = 224, dx = 96 and
            // (96-32)>>5 = 2.
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A2 = 8u;
            } else if ((int)c.V1 < 0) {
                c.A2 = 0u;
            }
            // The pan is negated for positions left of 128, so x = 32 gives -2.
            if ((int)c.A1 < 0) { c.A2 = 0u - c.A2; }
            if ((int)c.A1 >= 0) { c.V0 = c.A1; }
            else { c.V0 = c.A1; c.V0 = 0u - c.V0; }
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            // The distance is |dx|-96, plus however far |y-128| exceeds 112.
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)(short)(ps.ReadU16(c.V1 + 6u));
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; }
            c.V0 = c.V0 - 112u;
            if ((int)c.V0 <= 0) { c.V1 = c.A1; }
            else { c.V1 = c.A1; c.V1 = c.A1 + c.V0; }
            // The distance's low 16 bits are read as a signed short and halved; a negative
            // distance becomes 0.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            // The volume is 127 minus the halved distance: x = 0 at y = 128 gives distance 32,
            // attenuation 16 and volume 111.
            c.A1 = c.V1 - c.V0;
            // When the volume is zero or below, no sound is played.
            if ((int)c.A1 <= 0) {
                c.A0 = c.A0 << 16;
            } else {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792u;
                // The sound routine is called through a pointer read from a global slot, with the
                // sound id in A0, the volume in A1 and the pan in A2, both sign-extended to 16
                // bits.
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149278152u; // call_18
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        // StageNamePopupDissolver_rnz0 — state 0 sets up colours, state 1 grows the popup, state 2 shrinks it
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_rnz0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.RA);
            // The byte at +43 is the state.
            c.V1 = ps.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                // The counter at +31 goes up by one per call until it reaches 20.
                c.V0 = ps.ReadU8(c.A0 + 31u);
                c.V0 = (c.V0 < 20u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V1 = 3435921408u;
                } else {
                    c.V1 = 3435921408u;
                    c.V0 = ps.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU8(c.A0 + 31u, (byte)(c.V0 & 0xFFu));
                }
                c.V0 = ps.ReadU8(c.A0 + 31u);
                c.V1 = c.V1 | 52429u;
                { ulong __p = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = ps.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 & 255u;
                // The step is added to the halfwords at +8 and +20. The new +8 value is copied to
                // +32 and +44.
                c.V0 = c.V1 + c.V0;
                ps.WriteU16(c.A0 + 8u, (ushort)(c.V0 & 0xFFFFu));
                ps.WriteU16(c.A0 + 32u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = ps.ReadU16(c.A0 + 20u);
                c.A2 = ps.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.A0 + 20u, (ushort)(c.V1 & 0xFFFFu));
                ps.WriteU16(c.A0 + 44u, (ushort)(c.A2 & 0xFFFFu));
                c.RA = 2149278616u; // call_15
                // PrimDecreaseBrightness_rnz0 is called with the object in A0 and 4 in A1.
                PrimDecreaseBrightness_rnz0(c, m);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // The byte at +19 is a timer. Values 1-127 count down, and reaching 0
                        // enters state 1. Values 128-255 count up, and wrapping to 0 enters state
                        // 2. A value of 0 becomes 255 and then counts up.
                        c.V0 = ps.ReadU8(c.A0 + 19u);
                        c.V0 = (c.V0 < 128u) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = ps.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 - 1u;
                            ps.WriteU8(c.A0 + 19u, (byte)(c.V0 & 0xFFu));
                            c.V0 = c.V0 & 255u;
                            if (c.V0 != 0u) {
                                c.V0 = 1u;
                            } else {
                                c.V0 = 1u;
                                ps.WriteU8(c.A0 + 43u, (byte)(c.V0 & 0xFFu));
                            }
                        } else {
                            c.V0 = ps.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 + 1u;
                            ps.WriteU8(c.A0 + 19u, (byte)(c.V0 & 0xFFu));
                            c.V0 = c.V0 & 255u;
                            if (c.V0 != 0u) {
                                c.V0 = 2u;
                            } else {
                                c.V0 = 2u;
                                ps.WriteU8(c.A0 + 43u, (byte)(c.V0 & 0xFFu));
                            }
                        }
                        // The state is read again, so the setup below runs only on the call where
                        // the timer moved it out of state 0.
                        c.V1 = ps.ReadU8(c.A0 + 43u);
                        if (c.V1 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            // The colour block starts at +16 for state 1 and at +4 for state 2.
                            if (c.V1 != c.V0) {
                                c.A1 = c.A0 + 4u;
                            } else {
                                c.A1 = c.A0 + 4u;
                                c.A1 = c.A0 + 16u;
                            }
                            // Two groups 24 bytes apart each have three bytes set to 80, written
                            // from the highest offset down.
                            c.A3 = 80u;
                            c.A2 = 1u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = 2u;
                                c.V0 = c.A1 + 2u;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    ps.WriteU8(c.V0 + 0u, (byte)(c.A3 & 0xFFu));
                                    c.V1 = c.V1 - 1u;
                                    if ((int)c.V1 < 0) { break; }
                                    c.V0 = c.V0 - 1u;
                                }
                                c.V0 = c.V0 - 1u;
                                c.A2 = c.A2 - 1u;
                                if ((int)c.A2 < 0) { break; }
                                c.A1 = c.A1 + 24u;
                            }
                            c.A1 = c.A1 + 24u;
                            // Clearing the counter makes the new state's step start from 0.
                            ps.WriteU8(c.A0 + 31u, (byte)0u);
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    // State 2 uses the same counter and step as state 1 but subtracts the step.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ps.ReadU8(c.A0 + 31u);
                        c.V0 = (c.V0 < 20u) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V1 = 3435921408u;
                        } else {
                            c.V1 = 3435921408u;
                            c.V0 = ps.ReadU8(c.A0 + 31u);
                            c.V0 = c.V0 + 1u;
                            ps.WriteU8(c.A0 + 31u, (byte)(c.V0 & 0xFFu));
                        }
                        c.V0 = ps.ReadU8(c.A0 + 31u);
                        c.V1 = c.V1 | 52429u;
                        { ulong __p = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)__p; c.HI = (uint)(__p >> 32); }
                        c.A1 = 4u;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = ps.ReadU16(c.A0 + 8u);
                        c.A2 = c.V1 & 255u;
                        // The step is subtracted from +8 and +20. The new +8 value is copied to
                        // +32 and +44.
                        c.V0 = c.V0 - c.A2;
                        ps.WriteU16(c.A0 + 8u, (ushort)(c.V0 & 0xFFFFu));
                        ps.WriteU16(c.A0 + 32u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = ps.ReadU16(c.A0 + 20u);
                        c.V1 = ps.ReadU16(c.A0 + 8u);
                        c.V0 = c.V0 - c.A2;
                        ps.WriteU16(c.A0 + 20u, (ushort)(c.V0 & 0xFFFFu));
                        ps.WriteU16(c.A0 + 44u, (ushort)(c.V1 & 0xFFFFu));
                        c.RA = 2149278616u; // call_15
                        PrimDecreaseBrightness_rnz0(c, m);
                    }
                }
            }
            // State values above 2 do nothing and go straight to the epilogue.
            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
