/*
 * Runs one frame of an entity that builds a ring of 16 chained 52-byte records around the entity's
 * position and widens it over time. The entity pointer arrives in A0 and stays in S5, and its u16
 * at +0x2C selects the step. Step 0 gets a record index through an indirect call, fills the 16
 * records with fixed values, sets the radius at +0x7E to 32 and moves to step 1. Step 1 adds 24 to
 * the radius each frame and counts frames at +0x7C until the count reaches 31, then destroys the
 * entity. Unless destroyed, each call then recomputes every record's four corner positions from
 * the entity coordinates at +0x2 and +0x6 using rsin and rcos. Callee-saved registers are kept in
 * a 0x38-byte stack frame and restored before return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>Entity for the stopwatch circle effect</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntitySubwpnStopwatchCircle(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            // stack allocation
            c.SP -= 0x38;
            // memory write u32
            psm.WriteU32(c.SP + 0x24, c.S5);
            // The entity pointer moves into S5 only after S5's old value is saved. A0 is
            // overwritten by later call arguments, so the pointer has to live in a saved register.
            c.S5 = c.A0;
            // memory write u32
            psm.WriteU32(c.SP + 0x30, c.RA);
            // memory write u32
            psm.WriteU32(c.SP + 0x2C, c.S7);
            // memory write u32
            psm.WriteU32(c.SP + 0x28, c.S6);
            // memory write u32
            psm.WriteU32(c.SP + 0x20, c.S4);
            // memory write u32
            psm.WriteU32(c.SP + 0x1C, c.S3);
            // memory write u32
            psm.WriteU32(c.SP + 0x18, c.S2);
            // memory write u32
            psm.WriteU32(c.SP + 0x14, c.S1);
            // memory write u32
            psm.WriteU32(c.SP + 0x10, c.S0);
            // Both failure paths set this flag, so DestroyEntity_bo6 is called in one place and
            // the position update below is skipped.
            bool destroy = false;
            // memory read u16
            c.V1 = psm.ReadU16(c.S5 + 0x2C);
            if (c.V1 == 0x0)
            {
                c.V0 = 0x1;
                c.A0 = 0x4;
                // The function to call is the word at 0x8003C7B8 (0x80040000 - 0x3848). It is
                // called with A0 = 4 and A1 = 0x10, and its result comes back in V0.
                c.V0 = 0x80040000;
                // memory read u32
                c.V0 = psm.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x10;
                c.RA = 0x801CB340;
                Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits, so a returned 0xFFFF becomes
                // 0xFFFFFFFF and matches V1. That takes the destroy path, and the -1 is still
                // stored at +0x64.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                // branch condition chain
                if (c.V0 == c.V1)
                {
                    // memory write u32
                    psm.WriteU32(c.S5 + 0x64, c.V0);
                    destroy = true;
                }
                else
                {
                    // memory write u32
                    psm.WriteU32(c.S5 + 0x64, c.V0);
                    // S1 counts segments from 0. S4 (0x20) and S2 (0x40) are byte values copied
                    // into every record.
                    c.S1 = 0x0;
                    c.S4 = 0x20;
                    c.S2 = 0x40;
                    // memory read u32
                    c.V1 = psm.ReadU32(c.S5 + 0x64);
                    c.V0 = 0x08800000;
                    psm.WriteU32(c.S5 + 0x34, c.V0);
                    // The shifts and adds give index * 52: for index 2, 2→4→6→24→26→104. The
                    // result is added to base 0x80086FEC to get the first record.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S3 = c.V0 + c.V1;
                    // S1 << 24 followed by an arithmetic >> 16 gives (S1 & 0xFF) << 8. For S1
                    // below 16 this is S1 * 256, so the 16 angles step by 256 from 0 to 3840 and
                    // 4096 closes the full turn.
                    c.S0 = c.S1 << 24;
                    while (true)
                    {
                        // Pending interrupts are serviced once per iteration.
                        Interrupts.Poll(c, m);
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = 0x1A;
                        psm.WriteU16(c.S3 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x15F;
                        psm.WriteU16(c.S3 + 0xE, (ushort)c.V0);
                        c.V0 = 0xC2;
                        psm.WriteU16(c.S5 + 0x24, (ushort)c.V0);
                        psm.WriteU16(c.S3 + 0x26, (ushort)c.V0);
                        c.V0 = 0x435;
                        psm.WriteU16(c.S3 + 0x32, (ushort)c.V0);
                        c.RA = 0x801CB3C0;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S0;
                        // rsin returns a 4096-scaled value. Shifting << 5 then >> 12 gives value *
                        // 32 / 4096, a range of -32..32, and +0x20 moves that to 0..64. For S1 =
                        // 0, sin is 0, so 32 is stored at +0xC.
                        c.V0 = c.V0 << 5;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V0 = c.V0 + 0x20;
                        psm.WriteU8(c.S3 + 0xC, (byte)c.V0);
                        c.RA = 0x801CB3D8;
                        SoTN_main.rcos(c, m);
                        // S1 advances before the second angle is computed. Bytes +0x18/+0x19
                        // therefore use angle (S1+1)*256, the segment's closing edge, which is
                        // also the next record's opening edge.
                        c.S1 = c.S1 + 0x1;
                        c.S0 = c.S1 << 24;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 5;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        // The scaled cosine is negated and 0x21 is subtracted. For angle 0, cos
                        // 4096 scales to 32, giving -32 - 33 = -65, which is stored as byte 0xBF.
                        c.V0 = 0u - c.V0;
                        c.V0 = c.V0 - 0x21;
                        psm.WriteU8(c.S3 + 0xD, (byte)c.V0);
                        c.RA = 0x801CB400;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 5;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V0 = c.V0 + 0x20;
                        psm.WriteU8(c.S3 + 0x18, (byte)c.V0);
                        c.RA = 0x801CB418;
                        SoTN_main.rcos(c, m);
                        c.V0 = c.V0 << 5;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V0 = 0u - c.V0;
                        c.V0 = c.V0 - 0x21;
                        psm.WriteU8(c.S3 + 0x19, (byte)c.V0);
                        c.V0 = 0xE0;
                        psm.WriteU8(c.S3 + 0x31, (byte)c.V0);
                        psm.WriteU8(c.S3 + 0x25, (byte)c.V0);
                        // The exit test uses the already-incremented S1. It fails at 16, so
                        // exactly 16 records are written.
                        c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                        psm.WriteU8(c.S3 + 0x30, (byte)c.S4);
                        psm.WriteU8(c.S3 + 0x24, (byte)c.S4);
                        psm.WriteU8(c.S3 + 0x12, (byte)c.S2);
                        psm.WriteU8(c.S3 + 0x6, (byte)c.S2);
                        psm.WriteU8(c.S3 + 0x11, (byte)c.S2);
                        psm.WriteU8(c.S3 + 0x5, (byte)c.S2);
                        psm.WriteU8(c.S3 + 0x10, (byte)c.S2);
                        psm.WriteU8(c.S3 + 0x4, (byte)c.S2);
                        psm.WriteU8(c.S3 + 0x29, (byte)0x0);
                        psm.WriteU8(c.S3 + 0x1D, (byte)0x0);
                        psm.WriteU8(c.S3 + 0x28, (byte)0x0);
                        psm.WriteU8(c.S3 + 0x1C, (byte)0x0);
                        psm.WriteU8(c.S3 + 0x2A, (byte)c.S4);
                        psm.WriteU8(c.S3 + 0x1E, (byte)c.S4);
                        // The next record is reached through the u32 link at +0 of the current
                        // one, not by address arithmetic.
                        c.S3 = psm.ReadU32(c.S3 + 0x0);
                        // branch condition chain
                        if (c.V0 == 0x0)
                        {
                            break;
                        }
                        c.S0 = c.S1 << 24;
                    }
                    // After the ring is filled, the radius starts at 0x20 and the step becomes 1.
                    c.S0 = c.S1 << 24;
                    c.V0 = psm.ReadU16(c.S5 + 0x2C);
                    c.V1 = 0x20;
                    // memory write u16
                    psm.WriteU16(c.S5 + 0x7E, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    // memory write u16
                    psm.WriteU16(c.S5 + 0x2C, (ushort)c.V0);
                    // S1 is reset so the position loop below starts at angle 0 in this same call.
                    c.S1 = 0x0;
                }
            }
            else
            {
                // Step 1 grows the radius. Any other nonzero step falls through to the position
                // update unchanged.
                c.V0 = 0x1;
                // branch condition chain
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x0;
                    // memory read u16
                    c.V1 = psm.ReadU16(c.S5 + 0x7E);
                    c.V0 = psm.ReadU16(c.S5 + 0x7C);
                    // The radius grows 24 per frame: 32 after step 0, then 56, 80, and so on.
                    c.V1 = c.V1 + 0x18;
                    c.V0 = c.V0 + 0x1;
                    // memory write u16
                    psm.WriteU16(c.S5 + 0x7C, (ushort)c.V0);
                    // The stored frame count is sign-extended and compared with 31. Starting from
                    // 0, the 31st call in step 1 reaches 31 and destroys the entity.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
                    // branch condition chain
                    if (c.V0 != 0x0)
                    {
                        // memory write u16
                        psm.WriteU16(c.S5 + 0x7E, (ushort)c.V1);
                        c.S1 = 0x0;
                    }
                    else
                    {
                        // memory write u16
                        psm.WriteU16(c.S5 + 0x7E, (ushort)c.V1);
                        // The grown radius is still written on the final frame before destruction.
                        destroy = true;
                    }
                }
                else
                {
                    c.S1 = 0x0;
                }
            }
            // DestroyEntity_bo6 receives the entity in A0. The position update is skipped because
            // the entity is gone.
            if (destroy)
            {
                c.A0 = c.S5;
                c.RA = 0x801CB4C8;
                DestroyEntity_bo6(c, m);
            }
            else
            {
                // The centre coordinates are read zero-extended. Sums are truncated to 16 bits on
                // write, so the stored positions are the same as with signed reads.
                c.S7 = psm.ReadU16(c.S5 + 0x2);
                c.V0 = psm.ReadU32(c.S5 + 0x64);
                c.S6 = psm.ReadU16(c.S5 + 0x6);
                // Same index * 52 + 0x80086FEC computation as in step 0, so this loop walks the
                // same record chain.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S3 = c.V1 + c.V0;
                // S1 stays in 0..15 here, so S1 << 8 gives the same angles as the masked form used
                // in step 0.
                c.S0 = c.S1 << 8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801CB50C;
                    SoTN_main.rsin(c, m);
                    c.S4 = c.V0;
                    c.A0 = c.S0;
                    c.RA = 0x801CB518;
                    SoTN_main.rcos(c, m);
                    // S0 is reused: after the angle is consumed, it holds the outer radius read
                    // from +0x7E.
                    c.S0 = psm.ReadU16(c.S5 + 0x7E);
                    c.V1 = c.S0 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    // sin * radius is taken from the low 32 bits and shifted >> 12, and the result
                    // is added to the X centre. With radius 56 and angle 1024 (sin 4096), 56 *
                    // 4096 >> 12 = 56.
                    c.LO = (uint)((long)(int)c.S4 * (long)(int)c.V1);
                    c.HI = (uint)((long)((ulong)((long)(int)c.S4 * (long)(int)c.V1) >> 32));
                    c.V1 = c.LO;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S7 + c.V1;
                    psm.WriteU16(c.S3 + 0x8, (ushort)c.V1);
                    c.V1 = (uint)(short)psm.ReadU16(c.S5 + 0x7E);
                    c.A0 = c.V0;
                    c.LO = (uint)((long)(int)c.A0 * (long)(int)c.V1);
                    c.HI = (uint)((long)((ulong)((long)(int)c.A0 * (long)(int)c.V1) >> 32));
                    // The inner radius is the outer radius minus 32, sign-extended. With radius
                    // 32, the inner corners land on the centre.
                    c.S0 = c.S0 - 0x20;
                    c.V1 = c.LO;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    // LO is read right after each multiply, before the next one overwrites it, so
                    // these lines must keep this order.
                    c.LO = (uint)((long)(int)c.S4 * (long)(int)c.S0);
                    c.HI = (uint)((long)((ulong)((long)(int)c.S4 * (long)(int)c.S0) >> 32));
                    c.V0 = c.LO;
                    c.LO = (uint)((long)(int)c.A0 * (long)(int)c.S0);
                    c.HI = (uint)((long)((ulong)((long)(int)c.A0 * (long)(int)c.S0) >> 32));
                    // S2 holds the next segment number and S1 its angle for the second pair of
                    // corners. S1 is set back to S2 afterwards.
                    c.S2 = c.S1 + 0x1;
                    c.S1 = c.S2 << 8;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    // Y offsets are subtracted from the centre, so they run opposite to the sign
                    // of the cosine.
                    c.V1 = c.S6 - c.V1;
                    psm.WriteU16(c.S3 + 0xA, (ushort)c.V1);
                    c.A0 = c.S1;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S7 + c.V0;
                    psm.WriteU16(c.S3 + 0x20, (ushort)c.V0);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S6 - c.V0;
                    psm.WriteU16(c.S3 + 0x22, (ushort)c.V0);
                    c.RA = 0x801CB5A4;
                    SoTN_main.rsin(c, m);
                    c.S4 = c.V0;
                    c.A0 = c.S1;
                    c.RA = 0x801CB5B0;
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)(short)psm.ReadU16(c.S5 + 0x7E);
                    c.LO = (uint)((long)(int)c.S4 * (long)(int)c.V1);
                    c.HI = (uint)((long)((ulong)((long)(int)c.S4 * (long)(int)c.V1) >> 32));
                    c.V1 = c.LO;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S7 + c.V1;
                    // The outer corner at the next angle goes to +0x14/+0x16 and the inner one to
                    // +0x2C/+0x2E. With +0x8/+0xA and +0x20/+0x22, each record spans two adjacent
                    // angles between the inner and outer radius.
                    psm.WriteU16(c.S3 + 0x14, (ushort)c.V1);
                    c.V1 = (uint)(short)psm.ReadU16(c.S5 + 0x7E);
                    c.A0 = c.V0;
                    c.LO = (uint)((long)(int)c.A0 * (long)(int)c.V1);
                    c.HI = (uint)((long)((ulong)((long)(int)c.A0 * (long)(int)c.V1) >> 32));
                    c.V0 = c.LO;
                    c.LO = (uint)((long)(int)c.S4 * (long)(int)c.S0);
                    c.HI = (uint)((long)((ulong)((long)(int)c.S4 * (long)(int)c.S0) >> 32));
                    c.V1 = c.LO;
                    c.LO = (uint)((long)(int)c.A0 * (long)(int)c.S0);
                    c.HI = (uint)((long)((ulong)((long)(int)c.A0 * (long)(int)c.S0) >> 32));
                    c.S1 = c.S2;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S6 - c.V0;
                    psm.WriteU16(c.S3 + 0x16, (ushort)c.V0);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S7 + c.V1;
                    psm.WriteU16(c.S3 + 0x2C, (ushort)c.V1);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.S6 - c.V0;
                    psm.WriteU16(c.S3 + 0x2E, (ushort)c.V0);
                    // As in step 0, the loop exits once 16 records are updated. The link at +0 is
                    // followed first.
                    c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                    c.S3 = psm.ReadU32(c.S3 + 0x0);
                    // branch condition chain
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.S0 = c.S1 << 8;
                }
                c.S0 = c.S1 << 8;
            }
            // The saved registers and the return address are restored from the frame, and SP is
            // released by 0x38.
            c.RA = psm.ReadU32(c.SP + 0x30);
            c.S7 = psm.ReadU32(c.SP + 0x2C);
            c.S6 = psm.ReadU32(c.SP + 0x28);
            c.S5 = psm.ReadU32(c.SP + 0x24);
            c.S4 = psm.ReadU32(c.SP + 0x20);
            c.S3 = psm.ReadU32(c.SP + 0x1C);
            c.S2 = psm.ReadU32(c.SP + 0x18);
            c.S1 = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }
    }
}
