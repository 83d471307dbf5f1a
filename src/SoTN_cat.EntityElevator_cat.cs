using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityElevator_cat(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        // S0 holds the entity for the whole function. S0–S2 and RA are saved because the calls
        // below may change them, and they are restored before returning.
        c.SP = c.SP - 0x38;
        p.WriteU32(c.SP + 0x28, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x34, c.RA);
        p.WriteU32(c.SP + 0x30, c.S2);
        p.WriteU32(c.SP + 0x2C, c.S1);

        c.A1 = 0x801B0000;
        c.A1 = c.A1 + 0x673C;

        // Copies the 16-byte table of eight halfword steps from 0x801B673C to SP+0x10. Left/right
        // word pairs read and write it whatever its alignment.
        c.V0 = p.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = p.ReadWordRight(c.V0, c.A1);
        c.V1 = p.ReadWordLeft(c.V1, c.A1 + 7);
        c.V1 = p.ReadWordRight(c.V1, c.A1 + 4);
        c.A0 = p.ReadWordLeft(c.A0, c.A1 + 11);
        c.A0 = p.ReadWordRight(c.A0, c.A1 + 8);
        p.WriteWordLeft(c.SP + 0x13, c.V0);
        p.WriteWordRight(c.SP + 0x10, c.V0);
        p.WriteWordLeft(c.SP + 0x17, c.V1);
        p.WriteWordRight(c.SP + 0x14, c.V1);
        p.WriteWordLeft(c.SP + 0x1B, c.A0);
        p.WriteWordRight(c.SP + 0x18, c.A0);
        c.V0 = p.ReadWordLeft(c.V0, c.A1 + 15);
        c.V0 = p.ReadWordRight(c.V0, c.A1 + 12);
        p.WriteWordLeft(c.SP + 0x1F, c.V0);
        p.WriteWordRight(c.SP + 0x1C, c.V0);

        c.V0 = p.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU8(c.S0 + 0x7E);
            c.S2 = 0x80070000;
            c.S2 = c.S2 + 0x33D8;

            if (c.V0 != 0)
            {
                // A set +0x7E gives 0xFFFF8000 (−0x8000) at +0x0C, and a clear one gives +0x8000.
                c.V0 = (uint)0xFFFF8000;
            }
            else
            {
                c.V0 = (uint)0xFFFF8000;
                c.V0 = (uint)0x8000;
            }

            p.WriteU32(c.S0 + 0x0C, c.V0);
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x86);
            // +0x86 at or above 329 sets +0x7E, and below 152 clears it. Between the two the
            // previous direction holds, so the lift travels back and forth inside that band.
            c.V0 = (int)c.V0 < 329 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                p.WriteU8(c.S0 + 0x7E, (byte)c.V0);
            }

            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x86);
            c.V0 = (int)c.V0 < 152 ? 1u : 0u;
            if (c.V0 != 0)
            {
                p.WriteU8(c.S0 + 0x7E, (byte)0);
            }

            c.V0 = p.ReadU16(c.S0 + 0x30);
            // A zero at +0x30 cancels the velocity just chosen, so the lift stays put.
            if (c.V0 == 0)
            {
                p.WriteU32(c.S0 + 0x0C, (uint)0);
            }

            c.V0 = p.ReadU16(c.S0 + 0x88);
            // +0x08 is zeroed every frame. +0x88 counts frames and wraps at 16 bits.
            p.WriteU32(c.S0 + 0x08, (uint)0);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S0 + 0x88, (ushort)c.V0);
            c.RA = 0x801B8E14;
            MoveEntity_cat(c, m);
            c.V0 = p.ReadU8(c.S0 + 0x7C);
            c.V0 &= 4;

            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S0 + 0x06);
                c.V1 = 0x80070000;
                c.V1 = p.ReadU16(c.V1 + 0x3092);
                c.A0 = p.ReadU16(c.S0 + 0x86);
                c.V0 = c.V0 + c.V1;
                // +0x86 still holds last frame's sum, because it is refreshed at the end. A1 is
                // therefore how far +0x06 plus the halfword at 0x80073092 moved this frame. A
                // positive delta is always applied and zero is skipped. A negative delta is
                // applied only when bit 2 of the word at 0x80072F20 is clear.
                c.A1 = c.V0 - c.A0;
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 <= 0)
                {
                    if ((int)c.V0 >= 0)
                    {
                        goto L0;
                    }

                    c.V0 = 0x80070000;
                    c.V0 = p.ReadU32(c.V0 + 0x2F20);
                    c.V0 = (uint)(c.V0 ^ 0x0000_0002);
                    c.V0 &= 2;

                    if (c.V0 == 0)
                    {
                        goto L0;
                    }
                }

                // Adds the same delta to the halfwords at 0x800733DE (S2+6) and 0x8009748E so they
                // move with the lift.
                c.V0 = (uint)((0x80090000 + 0x748E) & 0xffffffffUL);
                c.V1 = p.ReadU16(c.S2 + 6);
                c.A0 = p.ReadU16(c.V0);
                c.V1 = c.A1 + c.V1;
                c.A0 = c.A1 + c.A0;
                p.WriteU16(c.S2 + 6, (ushort)c.V1);
                p.WriteU16(c.V0, (ushort)c.A0);
            }

            L0:
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x8A);
            c.A3 = 4;

            // While +0x8A counts down, the flags passed to GetPlayerCollisionWith_cat lack bit 4.
            // The countdown is set to 8 when bit 4 of the result drops.
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                p.WriteU16(c.S0 + 0x8A, (ushort)c.V0);
                c.A3 = 0;
            }

            c.V1 = p.ReadU16(c.S0 + 0x80);
            c.V0 = c.V1 & 0xF;

            if (c.V0 == 0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.V0 = c.V1 & 0xF0;

                if (c.V0 == 0)
                {
                    c.A1 = (uint)(0 + 0x10);
                    goto L1;
                }

                c.A1 = (uint)(0 + 0x10);
                // Bit 0x10 joins the flags only while a negated step sequence runs.
                c.A3 = c.A3 | 0x10;
            }

            c.A1 = (uint)(0 + 0x10);
            L1:
            c.A2 = (uint)(0 + 0x7);
            c.A3 = (uint)((c.A3 & 0xFFFF));
            c.RA = 0x801B8EE4;
            // A1 = 0x10 and A2 = 7 are fixed arguments. The result stays in S1 and its low byte is
            // stored at +0x7C for next frame.
            GetPlayerCollisionWith_cat(c, m);
            c.V1 = p.ReadU16(c.S0 + 0x80);
            c.A0 = c.V1 & 0xF;

            if (c.A0 == 0)
            {
                c.S1 = c.V0;
            }
            else
            {
                c.S1 = c.V0;
                c.V0 = c.V1 & 0xF0;

                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // Steps come from the table copied to the stack. Nibble n reads SP+0x0E+2n, so
                    // a count running 8..1 uses entries 8..1, and bit 0x10 negates the step.
                    // Example: +0x80 = 0x13 reads the halfword at SP+0x14 and subtracts it.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.SP + c.V0;
                    c.V0 = p.ReadU16(c.V0 + 14);
                    c.A1 = 0u - c.V0;

                    goto L2;
                }

                // When no bits above the nibble are set, shifting left 16 and arithmetically right
                // 15 doubles the count into the same table offset.
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.SP + c.V0;
                c.A1 = p.ReadU16(c.V0 + 14);

                L2:
                c.V0 = p.ReadU16(c.S0 + 6);
                c.V0 = c.A1 + c.V0;
                p.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = c.S1 & 4;

                if (c.V0 != 0)
                {
                    c.V0 = (uint)((0x80090000 + 0x748E) & 0xffffffffUL);
                    c.V1 = p.ReadU16(c.S2 + 6);
                    c.A0 = p.ReadU16(c.V0);
                    c.V1 = c.A1 + c.V1;
                    c.A0 = c.A1 + c.A0;
                    p.WriteU16(c.S2 + 6, (ushort)c.V1);
                    p.WriteU16(c.V0, (ushort)c.A0);
                }

                c.V0 = p.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 - 1;
                // The whole halfword is decremented. From 0x18 it reaches 0x10 after eight frames,
                // where the nibble is zero and stepping stops. From 8 it stops at 0.
                p.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            }

            c.V0 = c.S1 & 4;

            if (c.V0 == 0)
            {
                c.A0 = (uint)0;
            }
            else
            {
                c.A0 = (uint)0;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x37DC);
                c.A1 = (uint)0 + 0x1;
                c.RA = 0x801B8F90;
                // Calls the function whose address is stored at 0x8003C824, with A0 = 0 and A1 =
                // 1, on every frame with result bit 4.
                Dispatcher.Call(c, m, c.V0);
                c.V1 = p.ReadU8(c.S0 + 0x7C);
                c.V0 = (uint)0 + 0x4;

                // +0x7C still holds last frame's result here. An 8-step sequence starts only when
                // all of these hold: bit 4 is set now, last frame's result was not exactly 4, no
                // sequence is running, and the signed halfword at 0x800733E6 is positive.
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S1 & 2;
                    goto L4;
                }

                c.V0 = c.S1 & 2;
                c.V0 = p.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 & 0xF;

                if (c.V0 != 0)
                {
                    c.V0 = c.S1 & 2;
                    goto L4;
                }

                c.V0 = c.S1 & 2;
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 0xE);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = (uint)0 + 0x8;
                    goto L3;
                }

                c.V0 = (uint)0 + 0x8;
                p.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                goto L3;
            }

            c.V0 = p.ReadU8(c.S0 + 0x7C);
            c.V0 &= 4;

            if (c.V0 == 0)
            {
                c.V0 = (uint)0 + 0x8;
            }
            else
            {
                c.V0 = (uint)0 + 0x8;
                // Bit 4 was set last frame and is clear now, so the 8-frame countdown starts.
                p.WriteU16(c.S0 + 0x8A, (ushort)c.V0);
            }

            L3:
            c.V0 = c.S1 & 2;

            L4:
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 & 0xF;

                // Result bit 2 with no sequence running starts the negated sequence at 0x18.
                if (c.V0 != 0)
                {
                    c.V0 = (uint)0 + 0x18;
                }
                else
                {
                    c.V0 = (uint)0 + 0x18;
                    p.WriteU16(c.S0 + 0x80, (ushort)c.V0);
                }
            }

            p.WriteU8(c.S0 + 0x7C, (byte)c.S1);
        }
        else
        {
            // Step 0 initializes from 0x801811D0, writes 1 to +0x3C, and clears the counter +0x88
            // and the direction +0x7E.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + (short)0x11D0);
            c.RA = 0x801B9020;
            InitializeEntity_cat(c, m);
            c.V0 = (uint)0 + 0x1;
            p.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x88, (ushort)0);
            p.WriteU8(c.S0 + 0x7E, (byte)0);
        }

        // +0x84 and +0x86 are refreshed after all moves. They hold +0x02 and +0x06 plus the
        // halfwords at 0x8007308E and 0x80073092, and next frame compares against them.
        c.V0 = p.ReadU16(c.S0 + 0x02);
        c.V1 = 0x80070000;
        c.V1 = p.ReadU16(c.V1 + 0x308E);
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x06);
        c.V1 = 0x80070000;
        c.V1 = p.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.S0 + 0x86, (ushort)c.V0);
        c.RA = p.ReadU32(c.SP + 0x34);
        c.S2 = p.ReadU32(c.SP + 0x30);
        c.S1 = p.ReadU32(c.SP + 0x2C);
        c.S0 = p.ReadU32(c.SP + 0x28);
        c.SP = c.SP + 0x38;
    }

#if false // Left out of the build (see README): needs UnkPrimHelper_cat, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakableWallDebris_cat(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.SP = c.SP - 0x50;
        p.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x48, c.RA);
        p.WriteU32(c.SP + 0x44, c.S3);
        p.WriteU32(c.SP + 0x40, c.S2);
        p.WriteU32(c.SP + 0x38, c.S0);
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)0 + 0x1;

        // Step +0x2C: 0 sets up, 1 falls until the check reports contact, and 2 falls again, then
        // spawns the effect and destroys itself. Any other value returns at once.
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L2;
                }
            }
            else
            {
                c.V0 = (uint)0 + 0x2;
                if (c.V1 != c.V0)
                {
                    goto L2;
                }

                goto L0;
            }

            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + (short)0x1134);
            c.RA = 0x801B90E4;
            InitializeEntity_cat(c, m);
            c.A0 = (uint)0 + 0x4;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = (uint)0 + 0x3;
            c.RA = 0x801B90FC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // −1 from the function at 0x8003C7B8 means no slot was handed out, and the debris
            // destroys itself without drawing.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                // The shift-and-add chain multiplies the slot index by 52: 2n+n = 3n, shifted by 2
                // gives 12n, plus n gives 13n, shifted by 2 gives 52n. Slot 2 gives 0x80086FEC +
                // 0x68 = 0x80087054. 52 bytes is also how much is copied per frame in steps 1 and
                // 2.
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = (uint)((0x80080000 + 0x6FEC) & 0xffffffffUL);
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.V0 = p.ReadU32(c.S1 + 0x34);
                c.V1 = (uint)0 + 0x800000;
                // +0x64 keeps the slot index and +0x7C the slot address that later steps use.
                p.WriteU32(c.S1 + 0x64, c.A1);
                p.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S1 + 0x34, c.V0);
                c.RA = 0x801B914C;
                UnkPolyFunc2_cat(c, m);
                c.V0 = (uint)0 + 0xB;
                p.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                c.V0 = (uint)0 + 0x5C;
                p.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 0x1518);
                c.V1 = c.V0 + 0xF;
                // Two bytes per entry of the table at 0x80181518, selected by +0x30. The four byte
                // pairs get u or u+15 and v or v+15. An entry (0x20,0x40) gives 0x20/0x2F and
                // 0x40/0x4F.
                p.WriteU8(c.S0 + 0x24, (byte)c.V0);
                p.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                p.WriteU8(c.S0 + 0x30, (byte)c.V1);
                p.WriteU8(c.S0 + 0x18, (byte)c.V1);
                c.V0 = p.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU8(c.At + 0x1519);
                c.V1 = c.V0 + 0xF;
                p.WriteU8(c.S0 + 0x19, (byte)c.V1);
                p.WriteU8(c.S0 + 0x0D, (byte)c.V1);
                c.V1 = p.ReadU32(c.S0);
                p.WriteU8(c.S0 + 0x31, (byte)c.V0);
                p.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = p.ReadU16(c.S1 + 0x02);
                p.WriteU16(c.V1 + 0x14, (ushort)c.V0);
                c.V1 = p.ReadU32(c.S0);
                c.V0 = p.ReadU16(c.S1 + 0x06);
                p.WriteU16(c.V1 + 0x0A, (ushort)c.V0);
                c.V0 = p.ReadU32(c.S0);
                c.V1 = (uint)0 + 0x10;
                p.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
                c.V0 = p.ReadU32(c.S0);
                p.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
                c.V1 = p.ReadU32(c.S0);
                c.V0 = (uint)0 + 0x80;
                p.WriteU8(c.V1 + 0x2A, (byte)c.V0);
                c.V0 = p.ReadU16(c.S1 + 0x24);
                p.WriteU16(c.S0 + 0x32, (ushort)0);
                p.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.S0 = p.ReadU32(c.S0);
                c.S0 = p.ReadU32(c.S0);
                c.V0 = (uint)0 + 0x15E;
                p.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                c.V0 = (uint)0 + 0x11;
                p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                goto L2;
            }
        }

        c.RA = 0x801B9234;
        MoveEntity_cat(c, m);
        c.S0 = p.ReadU32(c.S1 + 0x7C);
        c.V1 = p.ReadU16(c.S1 + 0x02);
        c.V0 = p.ReadU32(c.S1 + 0x0C);
        c.S3 = c.V1;
        // 0x2000 is added to +0x0C every frame, so eight frames add 0x10000 and the fall speeds
        // up.
        c.V0 = c.V0 + 0x2000;
        p.WriteU32(c.S1 + 0x0C, c.V0);
        c.V0 = p.ReadU32(c.S0);
        c.A0 = c.S0;
        p.WriteU16(c.V0 + 0x14, (ushort)c.S3);
        c.V0 = p.ReadU16(c.S1 + 0x06);
        c.V1 = p.ReadU32(c.S0);
        c.S2 = c.V0;
        p.WriteU16(c.V1 + 0x0A, (ushort)c.S2);
        c.RA = 0x801B926C;
        UnkPrimHelper_cat(c, m);
        // A3 is the record from +0x7C. S0 ends on the record reached by following first words
        // twice, which is the same record the setup step gave 0x15E and 0x11.
        c.V0 = c.S0;
        c.S0 = p.ReadU32(c.S0);
        c.A3 = c.V0;
        c.S0 = p.ReadU32(c.S0);
        c.T1 = c.A3 + 0x30;
        c.A2 = c.S0;
        // T0 keeps the destination's first word. The copy below overwrites all 52 bytes, and this
        // word is written back afterwards, so the destination keeps its own first word.
        c.T0 = p.ReadU32(c.S0);

        // Copies 0x30 bytes in 16-byte blocks from A3 to A2 and stops when A3 reaches T1. The
        // single word after the loop brings the total to 0x34 (52) bytes.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.A3);
            c.V1 = p.ReadU32(c.A3 + 0x4);
            c.A0 = p.ReadU32(c.A3 + 0x8);
            c.A1 = p.ReadU32(c.A3 + 0xC);
            p.WriteU32(c.A2, c.V0);
            p.WriteU32(c.A2 + 0x4, c.V1);
            p.WriteU32(c.A2 + 0x8, c.A0);
            p.WriteU32(c.A2 + 0xC, c.A1);
            c.A3 = c.A3 + 0x10;
            if (c.A3 == c.T1)
            {
                break;
            }

            c.A2 = c.A2 + 0x10;
        }

        // A2 still points at the last block written, so it must advance before the final word is
        // copied.
        c.A2 = c.A2 + 0x10;
        c.V0 = p.ReadU32(c.A3);
        p.WriteU32(c.A2, c.V0);
        // Position arguments are sign-extended 16-bit values: x, and y+2.
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.S2 + 2;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = (uint)0 + 0x15E;
        p.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x0A);
        c.V1 = (uint)0 + 0x11;
        p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 0x22);
        c.A2 = c.SP + 0x10;
        p.WriteU32(c.S0, c.T0);
        c.V0 = c.V0 - 0x2;
        p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x16);
        c.V1 = c.V1 - 0x2;
        p.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 0x26);
        c.V0 = c.V0 - 0x2;
        p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x2E);
        c.V1 = c.V1 - 0x1;
        p.WriteU16(c.S0 + 0x26, (ushort)c.V1);
        c.V0 = c.V0 - 0x2;
        p.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        c.V0 = (uint)((0x80040000 - 0x3844) & 0xffffffffUL);
        c.V0 = p.ReadU32(c.V0);
        c.A3 = (uint)0 + 0x0;
        c.RA = 0x801B933C;
        Dispatcher.Call(c, m, c.V0);
        // The callee leaves its answer in the word at SP+0x10. Zero means keep falling.
        c.V0 = p.ReadU32(c.SP + 0x10);
        if (c.V0 == 0)
        {
            c.V1 = 0xFFFE0000;
            goto L2;
        }
        else
        {
            // Contact replaces the velocity with 0xFFFE4000 (−0x1C000) and advances to step 2.
            c.V1 = 0xFFFE0000;
            c.V0 = p.ReadU16(c.S1 + 0x2C);
            c.V1 = c.V1 | 0x4000;
            p.WriteU32(c.S1 + 0x0C, c.V1);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L2;
        }

        L0:
        c.RA = 0x801B936C;
        MoveEntity_cat(c, m);
        c.S0 = p.ReadU32(c.S1 + 0x7C);
        c.V1 = p.ReadU16(c.S1 + 0x02);
        c.V0 = p.ReadU32(c.S1 + 0x0C);
        c.S3 = c.V1;
        c.V0 = c.V0 + 0x2000;
        p.WriteU32(c.S1 + 0x0C, c.V0);
        c.V0 = p.ReadU32(c.S0);
        c.A0 = c.S0;
        p.WriteU16(c.V0 + 0x14, (ushort)c.S3);
        c.V0 = p.ReadU16(c.S1 + 0x06);
        c.V1 = p.ReadU32(c.S0);
        c.S2 = c.V0;
        p.WriteU16(c.V1 + 0x0A, (ushort)c.S2);
        c.RA = 0x801B93A4;
        UnkPrimHelper_cat(c, m);
        c.V0 = p.ReadU16(c.S1 + 0x30);
        c.V0 = (uint)(c.V0 < 2 ? 1u : 0u);
        // While +0x30 is below 2, the halfword at +0x1A of the linked record drops 0x10 per frame.
        // Otherwise it rises 0x10.
        if (c.V0 == 0)
        {
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16(c.V1 + 0x1A);
            c.V0 = c.V0 + 0x10;
        }
        else
        {
            c.V1 = p.ReadU32(c.S0);
            c.V0 = p.ReadU16(c.V1 + 0x1A);
            c.V0 = c.V0 - 0x10;
        }

        p.WriteU16(c.V1 + 0x1A, (ushort)c.V0);
        c.S2 = c.S2 + 0x2;
        c.V0 = c.S0;
        c.S0 = p.ReadU32(c.S0);
        c.A3 = c.V0;
        c.S0 = p.ReadU32(c.S0);
        c.T1 = c.A3 + 0x30;
        c.A2 = c.S0;
        c.T0 = p.ReadU32(c.S0);

        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU32(c.A3);
            c.V1 = p.ReadU32(c.A3 + 0x4);
            c.A0 = p.ReadU32(c.A3 + 0x8);
            c.A1 = p.ReadU32(c.A3 + 0xC);
            p.WriteU32(c.A2, c.V0);
            p.WriteU32(c.A2 + 0x4, c.V1);
            p.WriteU32(c.A2 + 0x8, c.A0);
            p.WriteU32(c.A2 + 0xC, c.A1);
            c.A3 = c.A3 + 0x10;
            if (c.A3 == c.T1)
            {
                break;
            }

            c.A2 = c.A2 + 0x10;
        }

        c.A2 = c.A2 + 0x10;
        c.V0 = p.ReadU32(c.A3);
        p.WriteU32(c.A2, c.V0);
        c.A0 = c.S3 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.S2 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = (uint)0 + 0x15E;
        p.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x0A);
        c.V1 = (uint)0 + 0x11;
        p.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 0x22);
        c.A2 = c.SP + 0x10;
        p.WriteU32(c.S0, c.T0);
        c.V0 = c.V0 - 0x2;
        p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x16);
        c.V1 = c.V1 - 0x2;
        p.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        c.V1 = p.ReadU16(c.S0 + 0x26);
        c.V0 = c.V0 - 0x2;
        p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 0x2E);
        c.V1 = c.V1 - 0x1;
        p.WriteU16(c.S0 + 0x26, (ushort)c.V1);
        c.V0 = c.V0 - 0x2;
        p.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        c.V0 = (uint)((0x80040000 - 0x3844) & 0xffffffffUL);
        c.V0 = p.ReadU32(c.V0);
        c.A3 = (uint)0 + 0x0;
        c.RA = 0x801B94B4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 0x10);
        if (c.V0 == 0)
        {
            goto L2;
        }

        // Looks for a free entity between 0x8007D858 and 0x8007EFD8 (start plus 0x1780). If none
        // is found, the effect is skipped but the debris is still destroyed.
        c.A0 = 0x80080000;
        c.A0 = (uint)(c.A0 - (short)0x27A8);
        c.A1 = (uint)(c.A0 + (short)0x1780);
        c.RA = 0x801B94D4;
        AllocEntity_cat(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = (uint)0 + 0x6;
        }
        else
        {
            c.A0 = (uint)0 + 0x6;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801B94EC;
            // Passes 6, this debris as source and the new entity, then sets the new entity's +0x30
            // to 0x10.
            Dispatcher.Call(c, m, 0x801BDD90);
            c.V0 = (uint)0 + 0x10;
            p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        }

        L1:
        c.A0 = c.S1;
        c.RA = 0x801B94FC;
        DestroyEntity_cat(c, m);

        L2:
        c.RA = p.ReadU32(c.SP + 0x48);
        c.S3 = p.ReadU32(c.SP + 0x44);
        c.S2 = p.ReadU32(c.SP + 0x40);
        c.S1 = p.ReadU32(c.SP + 0x3C);
        c.S0 = p.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x50;
    }
#endif
}
