/*
 * Builds and draws a spinning ring mesh for the background entity whose pointer arrives in A0 and
 * stays in S3. The 16-bit step at entity+44 drives it: step 0 initialises the entity and takes a
 * chain of 52-byte nodes, steps 0 and 1 compute 16 rings of 16 vertices into a fixed table, step 2
 * fills the nodes' constant fields and sets a draw environment, and step 3 runs every frame. In
 * step 3 the entity's +6 position first moves down to 160, then its rotation angles and depth
 * swing with sines. Each frame the texture bytes scroll, the GTE gets a new rotation and
 * translation, and each quad between neighbouring rings is projected and depth-cued into the next
 * free node, skipping off-screen quads. The vertex table, a per-ring brightness table and a
 * per-ring colour array are shared between the steps, and the node chain is reached only through
 * the pointer at entity+124.
 */
namespace Recompiled;

public static partial class SoTN_st0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBackgroundVortex_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 256-byte frame. Callee-saved registers go at 216-252. Ring building uses
        // SP+192, 200 and 208, with SP+184 as scratch. Step 2 keeps a draw-environment copy at
        // 72-99. Step 3 keeps the angle vector at 16, the translation at 24 and the rotation
        // matrix at 40.
        c.SP = c.SP - 256;
        mem.WriteU32((c.SP + 228), c.S3);
        // S3 holds the entity pointer for the whole method; every field offset below is relative
        // to it.
        c.S3 = c.A0;
        mem.WriteU32((c.SP + 252), c.RA);
        mem.WriteU32((c.SP + 248), c.FP);
        mem.WriteU32((c.SP + 244), c.S7);
        mem.WriteU32((c.SP + 240), c.S6);
        mem.WriteU32((c.SP + 236), c.S5);
        mem.WriteU32((c.SP + 232), c.S4);
        mem.WriteU32((c.SP + 224), c.S2);
        mem.WriteU32((c.SP + 220), c.S1);
        mem.WriteU32((c.SP + 216), c.S0);
        // The step selects the phase. Steps 0 and 1 fall through to the ring builder, and step 0
        // initialises first. Step 2 jumps to L0 and step 3 to L4. Any other value returns at L9
        // with nothing done.
        c.V1 = mem.ReadU16((c.S3 + 44));
        c.A0 = 1;
        if (c.V1 == c.A0)
        {
            c.V0 = c.V1 < 2UL ? 1U : 0U;
        }
        else
        {
            c.V0 = c.V1 < 2UL ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L9;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L0;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L9;
                }
                goto L4;
            }
            // Step 0 only: InitializeEntity_st0 is called with a fixed address in A0.
            c.A0 = 2149056512U;
            c.A0 = (uint)(c.A0 + 1492UL);
            c.RA = 2149311032U;
            Recompiled.SoTN_st0.InitializeEntity_st0(c, m);
            c.A0 = 4u;
            c.V0 = 128u;
            // The entity is placed at 128 on +2 and 416 on +6. Step 3 later lowers +6 to 160, and
            // L6 passes both values as the geometry screen offset.
            mem.WriteU16((c.S3 + 2), (ushort)(c.V0));
            c.V0 = 416u;
            mem.WriteU16((c.S3 + 6), (ushort)(c.V0));
            // Calls through a function pointer read from a fixed address, with A0=4 and A1=272.
            // The low 16 bits of the result, sign-extended, are used as a node index. A result of
            // -1 goes to L1, which destroys the entity.
            c.V0 = 2147745792U;
            c.V0 = mem.ReadU32(((uint)(c.V0 - 14368UL)));
            c.A1 = 272;
            c.RA = 2149311072U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)(int)-1);
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L1;
            }
            // Multiplies the index by 52 using shifts and adds (2a, 3a, 12a, 13a, 52a), so index 3
            // lands 156 bytes past the fixed table base. Each node in the chain is 52 bytes.
            c.V0 = c.A0 << 1;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = (uint)(c.V1 + 28652UL);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((c.S3 + 52));
            c.V1 = 8388608u;
            // The index is kept at +100 and the first node pointer at +124. Later steps reach the
            // chain only through +124.
            mem.WriteU32((c.S3 + 100), c.A0);
            mem.WriteU32((c.S3 + 124), c.S0);
            // Sets bit 0x800000 in the 32-bit flags at +52; both branches store it.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                mem.WriteU32((c.S3 + 52), c.V0);
            }
            else
            {
                mem.WriteU32((c.S3 + 52), c.V0);
                c.V0 = 8u;
                // Walks the chain through the next pointer at node offset 0 until it reads 0,
                // writing 8 into every node's 16-bit field at +50.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
                    c.S0 = mem.ReadU32((c.S0 + 0));
                } while (c.S0 != 0);
            }
            // Centre values for step 3: angles 1520 at +156, 176 at +158 and 0 at +160, plus a
            // base depth of 208 at +174. Sub-step 1 of step 3 swings these around the same
            // centres.
            c.V0 = 1520u;
            mem.WriteU16((c.S3 + 156), (ushort)(c.V0));
            c.V0 = 176u;
            mem.WriteU16((c.S3 + 158), (ushort)(c.V0));
            c.V0 = 208u;
            mem.WriteU16((c.S3 + 160), (ushort)(0L));
            mem.WriteU16((c.S3 + 174), (ushort)(c.V0));
        }
        // Ring builder, run in steps 0 and 1. S7 is the radius (starts at 96) and S6 the ring
        // brightness (starts at 16). S5 is the running vertex index and S4 the ring index. SP+200
        // holds the ring's start angle and SP+208 the value passed to SquareRoot0.
        c.S7 = 96u;
        c.S6 = 16u;
        c.S5 = 0u;
        c.S4 = 0u;
        mem.WriteU16((c.SP + 200), (ushort)(0L));
        mem.WriteU32((c.SP + 208), 0u);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = mem.ReadU32((c.SP + 208));
            c.FP = 0u;
            c.RA = 2149311236U;
            // Four times the result of SquareRoot0 becomes this ring's z and is kept at SP+192.
            // SP+208 grows by 288 per ring, so ring n passes 288·n.
            Recompiled.SoTN_main.SquareRoot0(c, m);
            c.V0 = c.V0 << 2;
            c.T3 = mem.ReadU16((c.SP + 200));
            c.S1 = c.S5 << 3;
            mem.WriteU32((c.SP + 192), c.V0);
            c.V0 = c.T3 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            // FP counts 0..15, one vertex per 256-unit angle step, so 16 vertices span 4096 angle
            // units. Each vertex stores x = radius·rcos >> 12, y = radius·rsin >> 12 and the ring
            // z as three halfwords in an 8-byte slot.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S2;
                c.RA = 2149311268U;
                Recompiled.SoTN_main.rcos(c, m);
                // LO/HI receive the 64-bit signed product; only LO is used, shifted arithmetically
                // right by 12. Example: radius 96 and a cosine of 4096 give 393216 >> 12 = 96.
                long prod1 = (long)(int)c.S7 * (long)(int)c.V0;
                c.LO = (uint)prod1;
                c.HI = (uint)(prod1 >> 32);
                c.A0 = c.S2;
                c.S0 = (uint)c.LO;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.RA = 2149311288U;
                Recompiled.SoTN_main.rsin(c, m);
                long prod2 = (long)(int)c.S7 * (long)(int)c.V0;
                c.LO = (uint)prod2;
                c.HI = (uint)(prod2 >> 32);
                c.S5 = (uint)(c.S5 + 1);
                c.T3 = mem.ReadU32((c.SP + 192));
                c.S2 = (uint)(c.S2 + 256);
                // The 32-bit z is passed through SP+184 so its low 16 bits can be reloaded as a
                // halfword.
                mem.WriteU32((c.SP + 184), c.T3);
                c.V0 = mem.ReadU16((c.SP + 184));
                c.FP = (uint)(c.FP + 1);
                // S1 is the current vertex index times 8, so the slots at the table base plus
                // 7112, 7114 and 7116 receive x, y and z.
                unchecked { c.At = (uint)((int)2149318656 + (int)c.S1); }
                mem.WriteU16((c.At + 7112), (ushort)(c.S0));
                unchecked { c.At = (uint)((int)2149318656 + (int)c.S1); }
                mem.WriteU16((c.At + 7116), (ushort)(c.V0));
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                unchecked { c.At = (uint)((int)2149318656 + (int)c.S1); }
                mem.WriteU16((c.At + 7114), (ushort)(c.V0));
                c.V0 = c.FP < 16UL ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = (uint)(c.S1 + 8);
            } while (true);
            c.S1 = (uint)(c.S1 + 8);
            // Each ring is 28 units wider, so ring 15 has radius 96 + 15·28 = 516.
            c.S7 = c.S7 + 28u;
            unchecked { c.At = (uint)((int)2149318656 + (int)c.S4); }
            // One brightness byte per ring goes to the table at the base plus 9160, indexed by S4.
            mem.WriteU8((c.At + 9160), (byte)(c.S6));
            // Brightness grows by 40 but is clamped to 160 once its low byte exceeds 160. Rings
            // get 16, 56, 96 and 136, then 160 from ring 4 on, because 136 + 40 = 176 is clamped.
            c.S6 = c.S6 + 40u;
            c.V0 = c.S6 & 255u;
            c.T3 = mem.ReadU16((c.SP + 200));
            c.V0 = c.V0 < 161UL ? 1U : 0U;
            // Each ring's start angle is 128 units, half a vertex step, later than the previous
            // ring's, so vertices stagger between rings.
            c.T3 = c.T3 + 128u;
            if (c.V0 != 0)
            {
                mem.WriteU16((c.SP + 200), (ushort)(c.T3));
            }
            else
            {
                mem.WriteU16((c.SP + 200), (ushort)(c.T3));
                c.S6 = 160u;
            }
            // Sixteen rings are built. After the last one, control jumps to L3, which advances the
            // step counter.
            c.S4 = (uint)(c.S4 + 1);
            c.T3 = mem.ReadU32((c.SP + 208));
            c.V0 = c.S4 < 16UL ? 1U : 0U;
            c.T3 = c.T3 + 288u;
            if (c.V0 == 0)
            {
                break;
            }
            mem.WriteU32((c.SP + 208), c.T3);
        }
        mem.WriteU32((c.SP + 208), c.T3);
        goto L3;
        L0:
        c.S0 = mem.ReadU32((c.S3 + 124));
        if (c.S0 == 0)
        {
            c.A1 = 22u;
        }
        else
        {
            c.A1 = 22u;
            c.A0 = 414u;
            c.V0 = 64u;
            c.V1 = 128u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16((c.S0 + 26), (ushort)(c.A1));
                mem.WriteU16((c.S0 + 14), (ushort)(c.A0));
                mem.WriteU8((c.S0 + 36), (byte)(c.V0));
                mem.WriteU8((c.S0 + 12), (byte)(c.V0));
                mem.WriteU8((c.S0 + 48), (byte)(c.V1));
                mem.WriteU8((c.S0 + 24), (byte)(c.V1));
                mem.WriteU8((c.S0 + 25), (byte)(0L));
                mem.WriteU8((c.S0 + 13), (byte)(0L));
                mem.WriteU8((c.S0 + 49), (byte)(c.V0));
                mem.WriteU8((c.S0 + 37), (byte)(c.V0));
                mem.WriteU16((c.S0 + 38), (ushort)(c.V1));
                mem.WriteU16((c.S0 + 50), (ushort)(0L));
                c.S0 = mem.ReadU32((c.S0 + 0));
            } while (c.S0 != 0);
        }
        // Copies 92 bytes into SP+72, starting 4 bytes past a pointer read from a fixed address.
        // Five 16-byte blocks are copied until A2 reaches pointer+84, then the last 12 bytes.
        c.A3 = (uint)(c.SP + 72);
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU32(((uint)(c.V0 - 15492UL)));
        c.S0 = mem.ReadU32((c.S3 + 124));
        c.A2 = (uint)(c.V0 + 4);
        c.T0 = (uint)(c.V0 + 84);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32((c.A2 + 0));
            c.V1 = mem.ReadU32((c.A2 + 4));
            c.A0 = mem.ReadU32((c.A2 + 8));
            c.A1 = mem.ReadU32((c.A2 + 12));
            mem.WriteU32((c.A3 + 0), c.V0);
            mem.WriteU32((c.A3 + 4), c.V1);
            mem.WriteU32((c.A3 + 8), c.A0);
            mem.WriteU32((c.A3 + 12), c.A1);
            unchecked { c.A2 = (uint)((int)c.A2 + 16L); }
            if (c.A2 == c.T0)
            {
                break;
            }
            unchecked { c.A3 = (uint)((int)c.A3 + 16L); }
        } while (true);
        unchecked { c.A3 = (uint)((int)c.A3 + 16L); }
        c.V0 = mem.ReadU32((c.A2 + 0));
        c.V1 = mem.ReadU32((c.A2 + 4));
        c.A0 = mem.ReadU32((c.A2 + 8));
        mem.WriteU32((c.A3 + 0), c.V0);
        mem.WriteU32((c.A3 + 4), c.V1);
        mem.WriteU32((c.A3 + 8), c.A0);
        // S2 keeps the address of a second function pointer, which is called with the first node
        // in A0. A zero result goes to L1 and destroys the entity.
        c.S2 = 2147745792U;
        c.S2 = (uint)(c.S2 - 14340UL);
        c.V0 = mem.ReadU32(((uint)(c.S2 + 0)));
        c.A0 = c.S0;
        c.RA = 2149311660U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

        c.A2 = c.V0;
        if (c.A2 == 0)
        {
            c.S1 = 7u;
        }
        else
        {
            // With a non-zero result in A2, byte 7 of the first node becomes 7. Several bytes and
            // halfwords of the copy at SP+72 are cleared, and a rectangle of 0, 0, 64, 64 is built
            // at SP+168.
            c.S1 = 7u;
            c.V0 = 64u;
            mem.WriteU8((c.S0 + 7), (byte)(c.S1));
            mem.WriteU8((c.SP + 96), (byte)(0L));
            mem.WriteU8((c.SP + 97), (byte)(0L));
            mem.WriteU8((c.SP + 98), (byte)(0L));
            mem.WriteU8((c.SP + 99), (byte)(0L));
            mem.WriteU8((c.SP + 94), (byte)(0L));
            mem.WriteU16((c.SP + 72), (ushort)(0L));
            mem.WriteU16((c.SP + 80), (ushort)(0L));
            mem.WriteU16((c.SP + 168), (ushort)(0L));
            mem.WriteU16((c.SP + 170), (ushort)(0L));
            mem.WriteU16((c.SP + 172), (ushort)(c.V0));
            mem.WriteU16((c.SP + 174), (ushort)(c.V0));
            // The rectangle's 8 bytes are moved into SP+84..91 with left/right word reads and
            // writes, which work at any alignment.
            c.V0 = mem.ReadWordLeft(c.V0, (c.SP + 171));
            c.V0 = mem.ReadWordRight(c.V0, (c.SP + 168));
            c.V1 = mem.ReadWordLeft(c.V1, (c.SP + 175));
            c.V1 = mem.ReadWordRight(c.V1, (c.SP + 172));
            mem.WriteWordLeft((c.SP + 87), c.V0);
            mem.WriteWordRight((c.SP + 84), c.V0);
            mem.WriteWordLeft((c.SP + 91), c.V1);
            mem.WriteWordRight((c.SP + 88), c.V1);
            c.A0 = c.A2;
            c.A1 = (uint)(c.SP + 72);
            c.RA = 2149311768U;
            // SetDrawEnv gets the returned pointer in A0 and the edited copy at SP+72 in A1. The
            // first node then gets 2 at +38 and 4096 at +50.
            Recompiled.SoTN_main.SetDrawEnv(c, m);
            c.V0 = 2u;
            mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
            c.V0 = 4096u;
            mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
            // The same function pointer is called on the second node. A non-zero result continues
            // at L2; zero falls into L1 and destroys the entity.
            c.S0 = mem.ReadU32((c.S0 + 0));
            c.V0 = mem.ReadU32(((uint)(c.S2 + 0)));
            c.A0 = c.S0;
            c.RA = 2149311804U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            if (c.V0 != 0)
            {
                c.V0 = 89u;
                goto L2;
            }
            c.V0 = 89u;
        }
        L1:
        c.A0 = c.S3;
        c.RA = 2149311820U;
        Recompiled.SoTN_st0.DestroyEntity_st0(c, m);
        goto L9;
        L2:
        mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
        c.V0 = 2048u;
        mem.WriteU8((c.S0 + 7), (byte)(c.S1));
        mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
        L3:
        c.V0 = mem.ReadU16((c.S3 + 44));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S3 + 44), (ushort)(c.V0));
        goto L9;
        L4:
        c.V0 = mem.ReadU16((c.S3 + 46));
        if (c.V0 == 0)
        {
            c.V1 = 4294901760U;
        }
        else
        {
            c.V1 = 4294901760U;
            if (c.V0 != c.A0)
            {
                goto L6;
            }
            goto L5;
        }
        // Adds 0xFFFF4000 to the 32-bit position at +4, which subtracts 0xC000. The 16-bit whole
        // part at +6 therefore drops by three quarters of a unit per frame.
        c.V0 = mem.ReadU32((c.S3 + 4));
        c.V1 = c.V1 | 16384u;
        c.V0 = (uint)(c.V0 + c.V1);
        mem.WriteU32((c.S3 + 4), c.V0);
        c.V0 = (uint)((short)(mem.ReadU16((c.S3 + 6))));
        // Once +6 falls below 160 it is set to exactly 160 and the sub-step becomes 1. From 416
        // with a zero fraction this takes 342 frames.
        c.V0 = (int)c.V0 < 160 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V1 = 160u;
            goto L6;
        }
        c.V1 = 160u;
        c.V0 = mem.ReadU16((c.S3 + 46));
        mem.WriteU16((c.S3 + 6), (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S3 + 46), (ushort)(c.V0));
        goto L6;
        L5:
        c.V0 = mem.ReadU16((c.S3 + 164));
        c.V1 = mem.ReadU16((c.S3 + 170));
        c.V0 = c.V0 + 16u;
        mem.WriteU16((c.S3 + 164), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.S3 + 166));
        c.A0 = (uint)((short)(mem.ReadU16((c.S3 + 164))));
        c.V0 = c.V0 + 8u;
        mem.WriteU16((c.S3 + 166), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.S3 + 168));
        c.V1 = c.V1 + 2u;
        mem.WriteU16((c.S3 + 170), (ushort)(c.V1));
        c.V0 = c.V0 + 32u;
        mem.WriteU16((c.S3 + 168), (ushort)(c.V0));
        c.RA = 2149312008U;
        Recompiled.SoTN_main.rsin(c, m);
        // rsin·64 >> 12 swings +156 around 1520; a sine of 4096 gives 1584.
        c.V0 = c.V0 << 6;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.A0 = (uint)((short)(mem.ReadU16((c.S3 + 166))));
        c.V0 = c.V0 + 1520u;
        mem.WriteU16((c.S3 + 156), (ushort)(c.V0));
        c.RA = 2149312032U;
        Recompiled.SoTN_main.rsin(c, m);
        // rsin·128 >> 12 swings +158 around 176; a sine of 4096 gives 304.
        c.V0 = c.V0 << 7;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.A0 = (uint)((short)(mem.ReadU16((c.S3 + 168))));
        c.V0 = c.V0 + 176u;
        mem.WriteU16((c.S3 + 158), (ushort)(c.V0));
        c.RA = 2149312056U;
        Recompiled.SoTN_main.rsin(c, m);
        c.A0 = (uint)((short)(mem.ReadU16((c.S3 + 170))));
        // The shift is unsigned, but only the low 16 bits are stored, and those equal an
        // arithmetic shift. A sine of -4096 therefore stores -16 at +160.
        c.V0 = c.V0 >> 8;
        mem.WriteU16((c.S3 + 160), (ushort)(c.V0));
        c.RA = 2149312072U;
        Recompiled.SoTN_main.rsin(c, m);
        // Doubling, adding and shifting by 3 gives 24·sine, so >> 12 yields up to ±24 around 208.
        // A sine of 2048 stores 220 at +174.
        c.V1 = c.V0 << 1;
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = c.V1 << 3;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V1 = c.V1 + 208u;
        mem.WriteU16((c.S3 + 174), (ushort)(c.V1));
        L6:
        c.S0 = mem.ReadU32((c.S3 + 124));
        c.S0 = mem.ReadU32((c.S0 + 0));
        c.S0 = mem.ReadU32((c.S0 + 0));
        // Texture scroll: the bytes at +13 and +37 of the third node each advance by 2. When +37
        // wraps past 255 it compares below +13, and the pair restarts at 0 and 64. Example:
        // 190/254 become 192 and 256, which compare as 192 and 0, so A1 = 256 and A0 = 320, stored
        // as bytes 0 and 64.
        c.A1 = mem.ReadU8((c.S0 + 13));
        c.A0 = mem.ReadU8((c.S0 + 37));
        c.A1 = (uint)(c.A1 + 2);
        c.A2 = (uint)(c.A0 + 2);
        c.A0 = c.A2;
        c.V0 = c.A0 & 255u;
        c.V1 = c.A1 & 255u;
        c.V0 = c.V0 < c.V1 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.A1 = c.A0;
            c.A0 = (uint)((int)c.A2 + 64L);
        }
        // Every node from the third to the end of the chain gets the same pair in +13/+25 and
        // +37/+49.
        if (c.S0 != 0)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8((c.S0 + 25), (byte)(c.A1));
                mem.WriteU8((c.S0 + 13), (byte)(c.A1));
                mem.WriteU8((c.S0 + 49), (byte)(c.A0));
                mem.WriteU8((c.S0 + 37), (byte)(c.A0));
                c.S0 = mem.ReadU32((c.S0 + 0));
            } while (c.S0 != 0);
        }
        // The angle at +128 drops by 4 each frame and feeds the third rotation angle, so the mesh
        // keeps turning.
        c.V0 = mem.ReadU16((c.S3 + 128));
        c.A0 = 192u;
        c.V0 = c.V0 - 4u;
        mem.WriteU16((c.S3 + 128), (ushort)(c.V0));
        c.RA = 2149312228U;
        // Geometry setup: projection distance 192, screen offset taken from +2/+6, far colour
        // 0,0,0, and SetFogNear with 296 and 192.
        Recompiled.SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)((short)(mem.ReadU16((c.S3 + 2))));
        c.A1 = (uint)((short)(mem.ReadU16((c.S3 + 6))));
        c.FP = 0u;
        c.RA = 2149312244U;
        Recompiled.SoTN_main.SetGeomOffset(c, m);
        c.A0 = 0u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.RA = 2149312260U;
        Recompiled.SoTN_main.SetFarColor(c, m);
        c.A0 = 296u;
        c.A1 = 192u;
        c.RA = 2149312272U;
        Recompiled.SoTN_main.SetFogNear(c, m);
        // The angle vector at SP+16 is (+156, +158, +128 plus +160). RotMatrix turns it into the
        // matrix at SP+40, which is then loaded.
        mem.WriteU16((c.SP + 16), (ushort)(0L));
        mem.WriteU16((c.SP + 18), (ushort)(0L));
        c.V1 = mem.ReadU16((c.S3 + 128));
        mem.WriteU16((c.SP + 20), (ushort)(c.V1));
        c.V0 = mem.ReadU16((c.S3 + 156));
        c.A0 = (uint)(c.SP + 16);
        mem.WriteU16((c.SP + 16), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.S3 + 158));
        c.S0 = (uint)(c.SP + 40);
        mem.WriteU16((c.SP + 18), (ushort)(c.V0));
        c.V0 = mem.ReadU16((c.S3 + 160));
        c.A1 = c.S0;
        c.V1 = (uint)(c.V1 + c.V0);
        mem.WriteU16((c.SP + 20), (ushort)(c.V1));
        c.RA = 2149312336U;
        Recompiled.SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149312344U;
        Recompiled.SoTN_main.SetRotMatrix(c, m);
        // The translation at SP+24 is (0, 0, +174 plus 192), written as 32-bit values. With the
        // centre depth of 208 the z is 400.
        c.A0 = c.S0;
        c.V0 = 192u;
        mem.WriteU32((c.SP + 24), 0u);
        mem.WriteU32((c.SP + 28), 0u);
        mem.WriteU32((c.SP + 32), c.V0);
        c.V0 = (uint)((short)(mem.ReadU16((c.S3 + 174))));
        c.A1 = (uint)(c.SP + 24);
        c.V0 = c.V0 + 192u;
        mem.WriteU32((c.SP + 32), c.V0);
        c.RA = 2149312384U;
        Recompiled.SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149312392U;
        Recompiled.SoTN_main.SetTransMatrix(c, m);
        // Builds 16 four-byte colours at a fixed address, one per ring, from the brightness bytes
        // at +9160. Bytes 0 and 1 get (b/2)/d, byte 2 gets b/d and byte 3 gets 4. The divisor d is
        // 1 on even rings and 3 on odd rings. Example: ring 1 (56) gives 9, 9, 18, 4 and ring 2
        // (96) gives 48, 48, 96, 4.
        c.A2 = 528482304U;
        c.A3 = 4u;
        c.A0 = 528482304U;
        c.A0 = c.A0 | 3u;
        c.A1 = 2149318656U;
        c.A1 = (uint)(c.A1 + 9160UL);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.FP & 1u;
            c.V1 = c.V1 << 1;
            c.V0 = mem.ReadU8((c.A1 + 0));
            c.S5 = (uint)(c.V1 + 1UL);
            if (c.S5 != 0)
            {
                if (c.V0 == 2147483648U && c.S5 == unchecked((uint)(int)-1))
                {
                    c.LO = 2147483648U;
                    c.HI = 0;
                }
                else
                {
                    // Signed division into LO and HI; the quotient in LO is the value stored.
                    c.LO = (uint)((int)c.V0 / (int)c.S5);
                    c.HI = (uint)((int)c.V0 % (int)c.S5);
                }
            }
            if (c.S5 == 0)
            {
                Recompiled.Bios.Break(c, m);
            }
            c.At = unchecked((uint)(int)-1);
            if (c.S5 != c.At)
            {
                c.At = 2147483648U;
            }
            else
            {
                c.At = 2147483648U;
                if (c.V0 == c.At)
                {
                    Recompiled.Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            // A0 starts at the colour base plus 3, so A0-1, A0-2 and A0 address bytes 2, 1 and 3,
            // while A2 addresses byte 0.
            mem.WriteU8((c.A0 - 1), (byte)(c.V0));
            c.V0 = mem.ReadU8((c.A1 + 0));
            c.V0 = c.V0 >> 1;
            if (c.S5 != 0)
            {
                if (c.V0 == 2147483648U && c.S5 == unchecked((uint)(int)-1))
                {
                    c.LO = 2147483648U;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.S5);
                    c.HI = (uint)((int)c.V0 % (int)c.S5);
                }
            }
            if (c.S5 == 0)
            {
                Recompiled.Bios.Break(c, m);
            }
            c.At = unchecked((uint)(int)-1);
            if (c.S5 != c.At)
            {
                c.At = 2147483648U;
            }
            else
            {
                c.At = 2147483648U;
                if (c.V0 == c.At)
                {
                    Recompiled.Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.FP = (uint)(c.FP + 1);
            c.A1 = (uint)(c.A1 + 1);
            mem.WriteU8((c.A0 - 2), (byte)(c.V0));
            mem.WriteU8((c.A2 + 0), (byte)(c.V0));
            mem.WriteU8((c.A0 + 0), (byte)(c.A3));
            c.A0 = c.A0 + 4u;
            c.V0 = c.FP < 16UL ? 1U : 0U;
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 = c.A2 + 4u;
        } while (true);
        c.A2 = c.A2 + 4u;
        // Quad builder: FP walks rings 0..14, pairing each with the next ring. T0 is the vertex
        // table and T2 = T0 + 128 is the same vertex one ring on. A3 points at ring FP's colour,
        // and A3 + 4 at the next ring's.
        c.FP = 0u;
        c.T0 = 2149318656U;
        c.T0 = (uint)(c.T0 + 7112UL);
        c.T2 = c.T0 + 128u;
        // S0 starts again at the third node and advances only when a quad is kept, so a culled
        // quad's node is reused by the next one.
        c.S0 = mem.ReadU32((c.S3 + 124));
        c.T1 = 4u;
        c.S0 = mem.ReadU32((c.S0 + 0));
        c.A3 = 528482304U;
        c.S0 = mem.ReadU32((c.S0 + 0));
        c.V0 = 128u;
        mem.WriteU8((c.SP + 176), (byte)(c.V0));
        mem.WriteU8((c.SP + 177), (byte)(c.V0));
        mem.WriteU8((c.SP + 178), (byte)(c.V0));
        c.V0 = 4u;
        mem.WriteU8((c.SP + 179), (byte)(c.V0));
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S4 = 0u;
            c.S5 = c.FP << 4;
            c.A2 = c.A3;
            c.A1 = c.A3 + 4u;
            c.V0 = c.S5 + c.S4;
            // S4 walks the 16 segments. V1 is the neighbouring vertex, wrapping 15 to 0 through &
            // 15, which closes the ring.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.S4 + 1u;
                c.V1 = (uint)(c.V1 & 15UL);
                c.V1 = (uint)(c.S5 + c.V1);
                c.A0 = c.V0 << 3;
                c.V0 = (uint)(c.A0 + c.T0);
                // For each corner, the 8-byte vertex goes into GTE registers 0 and 1 and RTPS
                // projects it, with register 14 giving screen XY. DPCS depth-cues the colour
                // written to register 6, and register 22 gives the result.
                uint reg1 = mem.ReadU32((c.V0 + 0));
                ZalriVel.Runtime.Gte.Write(0, reg1);
                uint reg2 = mem.ReadU32((c.V0 + 4));
                ZalriVel.Runtime.Gte.Write(1, reg2);
                ZalriVel.Runtime.Gte.Rtps(12, false);
                c.V0 = (uint)(c.S0 + 8);
                uint gte0 = ZalriVel.Runtime.Gte.Read(14);
                mem.WriteU32((c.V0 + 0), gte0);
                uint reg3 = mem.ReadU32((c.A2 + 0));
                ZalriVel.Runtime.Gte.Write(6, reg3);
                ZalriVel.Runtime.Gte.Dpcs(12, false);
                c.V0 = (uint)(c.S0 + 4);
                uint gte1 = ZalriVel.Runtime.Gte.Read(22);
                mem.WriteU32((c.V0 + 0), gte1);
                c.V1 = c.V1 << 3;
                c.V0 = (uint)(c.V1 + c.T0);
                // Byte 7 of the node receives 4 before any cull test.
                mem.WriteU8((c.S0 + 7), (byte)(c.T1));
                uint reg4 = mem.ReadU32((c.V0 + 0));
                ZalriVel.Runtime.Gte.Write(0, reg4);
                uint reg5 = mem.ReadU32((c.V0 + 4));
                ZalriVel.Runtime.Gte.Write(1, reg5);
                ZalriVel.Runtime.Gte.Rtps(12, false);
                c.V0 = (uint)(c.S0 + 20);
                uint gte2 = ZalriVel.Runtime.Gte.Read(14);
                mem.WriteU32((c.V0 + 0), gte2);
                uint reg6 = mem.ReadU32((c.A2 + 0));
                ZalriVel.Runtime.Gte.Write(6, reg6);
                ZalriVel.Runtime.Gte.Dpcs(12, false);
                // First cull: if both y values at +10 and +22 are negative, the quad goes to L8.
                // The second corner's colour is stored at +16 only when the quad survives.
                c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 10))));
                if ((int)c.V0 >= 0)
                {
                    c.V0 = (uint)(c.S0 + 16);
                }
                else
                {
                    c.V0 = (uint)(c.S0 + 16);
                    c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 22))));
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = (uint)(c.S0 + 16);
                        goto L8;
                    }
                    c.V0 = (uint)(c.S0 + 16);
                }
                uint gte3 = ZalriVel.Runtime.Gte.Read(22);
                mem.WriteU32((c.V0 + 0), gte3);
                // Corner 3 is the same segment's vertex on the next ring (A0 + T2). Corners 3 and
                // 4 use the next ring's colour at A1.
                c.V0 = (uint)(c.A0 + c.T2);
                uint reg7 = mem.ReadU32((c.V0 + 0));
                ZalriVel.Runtime.Gte.Write(0, reg7);
                uint reg8 = mem.ReadU32((c.V0 + 4));
                ZalriVel.Runtime.Gte.Write(1, reg8);
                ZalriVel.Runtime.Gte.Rtps(12, false);
                // Second cull: drops the quad when both y values at +10 and +22 are 257 or more.
                c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 10))));
                c.V0 = (int)c.V0 < 257 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.S0 + 32);
                }
                else
                {
                    c.V0 = (uint)(c.S0 + 32);
                    c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 22))));
                    c.V0 = (int)c.V0 < 257 ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.S0 + 32);
                        goto L8;
                    }
                    c.V0 = (uint)(c.S0 + 32);
                }
                uint gte4 = ZalriVel.Runtime.Gte.Read(14);
                mem.WriteU32((c.V0 + 0), gte4);
                uint reg9 = mem.ReadU32((c.A1 + 0));
                ZalriVel.Runtime.Gte.Write(6, reg9);
                ZalriVel.Runtime.Gte.Dpcs(12, false);
                c.V0 = (uint)(c.S0 + 28);
                uint gte5 = ZalriVel.Runtime.Gte.Read(22);
                mem.WriteU32((c.V0 + 0), gte5);
                c.V0 = (uint)(c.V1 + c.T2);
                uint reg10 = mem.ReadU32((c.V0 + 0));
                ZalriVel.Runtime.Gte.Write(0, reg10);
                uint reg11 = mem.ReadU32((c.V0 + 4));
                ZalriVel.Runtime.Gte.Write(1, reg11);
                ZalriVel.Runtime.Gte.Rtps(12, false);
                c.V0 = (uint)(c.S0 + 44);
                uint gte6 = ZalriVel.Runtime.Gte.Read(14);
                mem.WriteU32((c.V0 + 0), gte6);
                uint reg12 = mem.ReadU32((c.A1 + 0));
                ZalriVel.Runtime.Gte.Write(6, reg12);
                ZalriVel.Runtime.Gte.Dpcs(12, false);
                // The x values at +8, +20, +32 and +44 are checked twice. The quad is dropped when
                // every x is 257 or more, and again when every x is negative.
                c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 8))));
                c.V0 = (int)c.V0 < 257 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.S0 + 40);
                }
                else
                {
                    c.V0 = (uint)(c.S0 + 40);
                    c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 20))));
                    c.V0 = (int)c.V0 < 257 ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(c.S0 + 40);
                    }
                    else
                    {
                        c.V0 = (uint)(c.S0 + 40);
                        c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 32))));
                        c.V0 = (int)c.V0 < 257 ? 1U : 0U;
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(c.S0 + 40);
                        }
                        else
                        {
                            c.V0 = (uint)(c.S0 + 40);
                            c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 44))));
                            c.V0 = (int)c.V0 < 257 ? 1U : 0U;
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)(c.S0 + 40);
                                goto L8;
                            }
                            c.V0 = (uint)(c.S0 + 40);
                        }
                    }
                }
                uint gte7 = ZalriVel.Runtime.Gte.Read(22);
                mem.WriteU32((c.V0 + 0), gte7);
                c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 8))));
                if ((int)c.V0 >= 0)
                {
                    c.V0 = (uint)(c.SP + 184);
                }
                else
                {
                    c.V0 = (uint)(c.SP + 184);
                    c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 20))));
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = (uint)(c.SP + 184);
                    }
                    else
                    {
                        c.V0 = (uint)(c.SP + 184);
                        c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 32))));
                        if ((int)c.V0 >= 0)
                        {
                            c.V0 = (uint)(c.SP + 184);
                        }
                        else
                        {
                            c.V0 = (uint)(c.SP + 184);
                            c.V0 = (uint)((short)(mem.ReadU16((c.S0 + 44))));
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = (uint)(c.SP + 184);
                                goto L8;
                            }
                            c.V0 = (uint)(c.SP + 184);
                        }
                    }
                }
                // GTE register 19 holds the last projected depth, here the fourth corner's, and a
                // quarter of it sets +38. Below 85 the value is 88 minus the quarter; otherwise it
                // is 3. Example: depth 200 gives 50 and stores 38, while depth 400 gives 100 and
                // stores 3.
                c.T4 = ZalriVel.Runtime.Gte.Read(19);
                c.T4 = (uint)((int)c.T4 >> 2);
                mem.WriteU32((c.V0 + 0), c.T4);
                c.V0 = mem.ReadU32((c.SP + 184));
                c.V0 = (int)c.V0 < 85 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 88u;
                }
                else
                {
                    c.V0 = 88u;
                    c.V1 = mem.ReadU16((c.SP + 184));
                    c.V0 = (uint)(c.V0 - c.V1);
                    goto L7;
                }
                c.V0 = 3u;
                L7:
                mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
                // A kept quad gets 4 at +50, and S0 moves to the next node.
                mem.WriteU16((c.S0 + 50), (ushort)(c.T1));
                c.S0 = mem.ReadU32((c.S0 + 0));
                L8:
                c.S4 = c.S4 + 1u;
                c.V0 = c.S4 < 16UL ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = (uint)(c.S5 + c.S4);
            } while (true);
            c.V0 = (uint)(c.S5 + c.S4);
            c.FP = (uint)(c.FP + 1);
            // Rings 0..14 serve as the near ring, so 15 × 16 = 240 quads are tried per frame.
            c.V0 = c.FP < 15UL ? 1U : 0U;
            if (c.V0 == 0)
            {
                break;
            }
            c.A3 = (uint)(c.A3 + 4);
        } while (true);
        c.A3 = (uint)(c.A3 + 4);
        // Nodes left unused this frame, through the end of the chain, get 8 at +50, the value step
        // 0 gave every node.
        if (c.S0 == 0)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
                c.S0 = mem.ReadU32((c.S0 + 0));
            } while (c.S0 != 0);
        }
        L9:
        c.RA = mem.ReadU32((c.SP + 252));
        c.FP = mem.ReadU32((c.SP + 248));
        c.S7 = mem.ReadU32((c.SP + 244));
        c.S6 = mem.ReadU32((c.SP + 240));
        c.S5 = mem.ReadU32((c.SP + 236));
        c.S4 = mem.ReadU32((c.SP + 232));
        c.S3 = mem.ReadU32((c.SP + 228));
        c.S2 = mem.ReadU32((c.SP + 224));
        c.S1 = mem.ReadU32((c.SP + 220));
        c.S0 = mem.ReadU32((c.SP + 216));
        c.SP = c.SP + 256;
        return;
    }
}
