/*
 * Advances one entity by one frame. A0 points at the entity, S1 keeps that pointer, and the
 * halfword at +0x2C picks a handler through a table of code addresses at 0x801C0F4C. Steps 0 to 4
 * set the entity up, keep it beside the entity linked at +0x84 for up to 17 frames, then move it
 * until the callback stored at 0x8003C6B8 writes a nonzero word. It then swaps in a chain of nodes
 * from the allocator stored at 0x8003C6B4 and scatters them for 48 frames before
 * TE2_DestroyEntity. The remaining labels work on the entity whose pointer sits at 0x8006C26C,
 * building a node chain for it and driving it with counters and phase bytes at its +0x84 and +0x94
 * to +0x9B.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntitySpittleBoneSpit(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the caller passes an IMemory that is not a
        // PSMemory.
        PSMemory a = (PSMemory)m;
        // Holds the 64-bit signed product that SecondPolyPhase2 splits into LO and HI for its
        // divide-by-three.
        long product;
        
        // Opens a 0x60-byte frame and saves S1, RA and S0 at 0x54, 0x58 and 0x50; Return restores
        // all three. S1 takes the entity pointer because A0 is reused for every call's first
        // argument.
        c.SP -= 0x60;
        a.WriteU32(c.SP + 0x54, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x58, c.RA);
        a.WriteU32(c.SP + 0x50, c.S0);
        // The step is an unsigned halfword and the test is unsigned, so any value from 5 to 0xFFFF
        // leaves through Return with nothing changed.
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        c.V0 = (c.V1 < 0x5u) ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto Return;
        }
        c.V0 = c.V1 << 2;
        // Each table entry is one word, so step 3 gives offset 12 and reads the word at
        // 0x801C0F58.
        c.At = 0x801C0000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 0xF4C);
        // The loaded word is matched against the label addresses below. Any other value is run
        // through Dispatcher.Call, and the method then returns at once.
        switch (c.V0)
        {
            case 0x801CDDF8u: goto _L_801CDDF8;
            case 0x801CDE18u: goto _L_801CDE18;
            case 0x801CDEC0u: goto _L_801CDEC0;
            case 0x801CDF50u: goto _L_801CDF50;
            case 0x801CE050u: goto _L_801CE050;
            case 0x801CE2F4u: goto _L_801CE2F4;
            case 0x801CE930u: goto _L_801CE930;
            case 0x801CE9ECu: goto _L_801CE9EC;
            case 0x801CEFD4u: goto _L_801CEFD4;
            case 0x801CF0E4u: goto _L_801CF0E4;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
    
    // Step 0 passes the address 0x801809AC to TE2_InitializeEntity, then zeroes the frame counter
    // at +0x82 and the halfwords at +0x1A and +0x1C that step 1 grows. This branch does not write
    // +0x2C.
    _L_801CDDF8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x9ACu;
        c.RA = 0x801CDE08u;
        TE2_InitializeEntity(c, m);
        a.WriteU16(c.S1 + 0x82, (ushort)0);
        a.WriteU16(c.S1 + 0x1A, (ushort)0);
        a.WriteU16(c.S1 + 0x1C, (ushort)0);
        goto Return;
    
    // Step 1 reads +0x84 as a pointer to another entity. Only the low 12 bits of that entity's
    // +0x1E are compared, so 0x1800 counts the same as 0x800. On a mismatch, +0x1C becomes 0x140
    // and +0x1A becomes 0x100, and the step advances at once.
    _L_801CDE18:
        c.A0 = a.ReadU32(c.S1 + 0x84);
        c.V0 = a.ReadU16(c.A0 + 0x1E);
        c.V1 = 0x800u;
        c.V0 = c.V0 & 0xFFF;
        if (c.V0 != c.V1)
        {
            c.V0 = 0x140u;
            a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0x2C);
            c.V1 = 0x100u;
            a.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
            goto NextStep;
        }
        c.V0 = 0x140u;
        // Horizontal placement depends on the linked entity's +0x14: nonzero puts this entity 3
        // left of its +0x2, zero puts it 3 right. The vertical position is always its +0x6 plus
        // 0x1B.
        c.V0 = a.ReadU16(c.A0 + 0x14);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.A0 + 0x2);
            c.V0 = c.V0 - 0x3u;
        }
        else
        {
            c.V0 = a.ReadU16(c.A0 + 0x2);
            c.V0 = c.V0 + 0x3u;
        }
        a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        // +0x1A grows by 0x10 and +0x1C by 0x14 each frame. Starting from the zeroes written in
        // step 0, they reach 0x110 and 0x154 on the 17th frame, when this step ends.
        c.V1 = a.ReadU16(c.S1 + 0x1A);
        c.V0 = a.ReadU16(c.A0 + 0x6);
        c.V1 = c.V1 + 0x10u;
        a.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S1 + 0x1C);
        c.V0 = c.V0 + 0x1Bu;
        a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x82);
        c.V1 = c.V1 + 0x14u;
        c.V0 = c.V0 + 0x1u;
        a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        // The counter is sign-extended before a signed compare. Values 1 to 16 stay in this step,
        // and 17 resets +0x82 to 0 and advances; a counter at or above 0x8000 would read as
        // negative and not advance.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 0x11) ? 1u : 0;
        if (c.V0 != 0u)
        {
            a.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
            goto Return;
        }
        a.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
        c.V0 = a.ReadU16(c.S1 + 0x2C);
        a.WriteU16(c.S1 + 0x82, (ushort)0);
        goto NextStep;
    
    // Step 2 calls TE2_AnimateEntity with A0 = 0x80181B9C and A1 = the entity, then func_801C610C,
    // before touching any fields.
    _L_801CDEC0:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1B9Cu;
        c.A1 = c.S1;
        c.RA = 0x801CDED0u;
        TE2_AnimateEntity(c, m);
        c.RA = 0x801CDED8u;
        func_801C610C(c, m);
        c.A2 = c.SP + 0x20u;
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x2);
        // The word at +0xC gains 0x1000 each frame in this step, with no upper limit applied here.
        c.V0 = a.ReadU32(c.S1 + 0xC);
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x6);
        c.V0 = c.V0 + 0x1000u;
        a.WriteU32(c.S1 + 0xC, c.V0);
        // Calls the function whose address is stored at 0x80040000 - 0x3948. It gets the
        // sign-extended +0x2 and +0x6 in A0 and A1, A2 = SP+0x20 as an output word and A3 = 0. A
        // zero at SP+0x20 keeps the entity in step 2 for another frame.
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3948u);
        c.A3 = 0u;
        c.RA = 0x801CDF04u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x20);
        if (c.V0 == 0u) goto Return;
        // On a nonzero result, 0x7B3 goes to TE2_PlaySfxPositional.
        // TE2_EntityExplosionVariantsSpawner then gets the entity, 1, 2 and 0 in A0 to A3, with 0,
        // 5 and 0 as stack arguments at SP+0x10, 0x14 and 0x18.
        c.A0 = 0x7B3u;
        c.RA = 0x801CDF1Cu;
        TE2_PlaySfxPositional(c, m);
        c.A0 = c.S1;
        c.A1 = 0x1u;
        c.A2 = 0x2u;
        c.A3 = 0u;
        c.V0 = 0x5u;
        a.WriteU32(c.SP + 0x10, 0u);
        a.WriteU32(c.SP + 0x14, c.V0);
        a.WriteU32(c.SP + 0x18, 0u);
        c.RA = 0x801CDF40u;
        TE2_EntityExplosionVariantsSpawner(c, m);
        // +0x56 and +0x3C are cleared before moving to step 3, and V0 already holds the step for
        // NextStep.
        c.V0 = a.ReadU16(c.S1 + 0x2C);
        a.WriteU16(c.S1 + 0x56, (ushort)0);
        a.WriteU16(c.S1 + 0x3C, (ushort)0);
        goto NextStep;
    
    // Step 3 calls the allocator stored at 0x80040000 - 0x394C with A0 = 1 and A1 = 9. Its V0 is
    // taken as a signed 16-bit index, and -1 sends the entity to DestroySelf without advancing the
    // step.
    _L_801CDF50:
        c.A0 = 0x1u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x394Cu);
        c.A1 = 0x9u;
        c.RA = 0x801CDF68u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto DestroySelf;
        }
        // The shifts and adds compute index * 0x34: ((3n * 4) + n) * 4 = 52n. Index 2, for
        // example, gives 0x68 and a first node at 0x80086B04.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6A9Cu;
        c.S0 = c.V0 + c.V1;
        // The index goes to +0x64, the node address replaces the +0x84 word that step 1 used as an
        // entity pointer, and bit 0x800000 is set in +0x34.
        c.V0 = a.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000u;
        a.WriteU32(c.S1 + 0x64, c.A0);
        a.WriteU32(c.S1 + 0x84, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0u)
        {
            a.WriteU32(c.S1 + 0x34, c.V0);
        }
        else
        {
            a.WriteU32(c.S1 + 0x34, c.V0);
            c.T0 = 0x1u;
            c.A3 = 0x2u;
            c.A0 = 0x20u;
            c.A2 = 0xC0u;
            c.A1 = 0x33u;
            c.V1 = 0u;
            // Walks the chain through each node's first word until it reads zero. Each node gets
            // its position from the entity, fixed bytes at 0x4 to 0x6 and 0xC to 0xD, 0x33 at
            // +0x32, and +0x26 from the entity's +0x24.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 0x0C, (byte)c.T0);
                a.WriteU8(c.S0 + 0x0D, (byte)c.A3);
                c.V0 = a.ReadU16(c.S1 + 0x2);
                a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x6);
                a.WriteU8(c.S0 + 0x4, (byte)c.A0);
                a.WriteU8(c.S0 + 0x5, (byte)c.A0);
                a.WriteU8(c.S0 + 0x6, (byte)c.A2);
                a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                // V1 advances 8 per node, so node k reads its +0x20 and +0x2C words from
                // 0x80181BA4 + 8k and 0x80181BA8 + 8k. The third node, for example, uses
                // 0x80181BB4 and 0x80181BB8, so a longer chain reads further along that table.
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU32(c.At + 0x1BA4);
                a.WriteU32(c.S0 + 0x20, c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU32(c.At + 0x1BA8);
                a.WriteU32(c.S0 + 0x2C, c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x24);
                a.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0u) break;
                c.V1 = c.V1 + 0x8u;
            }
            c.V1 = c.V1 + 0x8u;
        }
        // Arms the +0x82 countdown with 0x30, so step 4 runs 48 frames before DestroySelf.
        c.V0 = a.ReadU16(c.S1 + 0x2C);
        c.V1 = 0x30u;
        a.WriteU16(c.S1 + 0x82, (ushort)c.V1);
    
    // Every jump here first loads +0x2C into V0, so this writes the current step plus one.
    NextStep:
        c.V0 = c.V0 + 0x1u;
        a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto Return;
    
    // Step 4 lowers +0x1C by 0x14 each frame. If bit 15 becomes set, the value is clamped to 0.
    // From step 1's 0x154 it reaches exactly 0 after 17 frames without clamping.
    _L_801CE050:
        c.V0 = a.ReadU16(c.S1 + 0x1C);
        c.V0 = c.V0 - 0x14u;
        a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 < 0)
        {
            a.WriteU16(c.S1 + 0x1C, (ushort)0);
        }
        // For each node, the halfwords at +0x8 and +0x14 are packed into the stack word at
        // SP+0x48, with +0x8 in the upper half. The 32-bit velocity at +0x20 is added and the
        // halves are written back, so +0x14 carries the fraction into +0x8. The pair +0xA and
        // +0x16 is moved by +0x2C through SP+0x4C in the same way.
        c.S0 = a.ReadU32(c.S1 + 0x84);
        if (c.S0 != 0u)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 0x8);
                a.WriteU16(c.SP + 0x4A, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x14);
                a.WriteU16(c.SP + 0x48, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0xA);
                a.WriteU16(c.SP + 0x4E, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x16);
                a.WriteU16(c.SP + 0x4C, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x48);
                c.V1 = a.ReadU32(c.S0 + 0x20);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.SP + 0x48, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x4C);
                c.V1 = a.ReadU32(c.S0 + 0x2C);
                c.A0 = a.ReadU16(c.SP + 0x4A);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.SP + 0x4C, c.V0);
                a.WriteU16(c.S0 + 0x8, (ushort)c.A0);
                c.V0 = a.ReadU16(c.SP + 0x48);
                a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.V0 = a.ReadU16(c.SP + 0x4E);
                a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                // The vertical velocity at +0x2C gains 0x1800 per node per frame. The collision
                // callback is only called once that velocity is above zero.
                c.V0 = a.ReadU32(c.S0 + 0x2C);
                c.V1 = a.ReadU16(c.SP + 0x4C);
                c.V0 = c.V0 + 0x1800u;
                a.WriteU32(c.S0 + 0x2C, c.V0);
                if ((int)c.V0 <= 0)
                {
                    a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                    // The callback gets the node's sign-extended x and its y plus 0x10,
                    // sign-extended. A nonzero result overwrites +0x32 with 8 rather than setting
                    // a bit.
                    c.A2 = c.SP + 0x20u;
                    c.A3 = 0u;
                    c.A1 = a.ReadU16(c.S0 + 0xA);
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x8);
                    c.V0 = 0x80040000u;
                    c.V0 = a.ReadU32(c.V0 - 0x3948u);
                    c.A1 = c.A1 + 0x10u;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801CE134u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x20);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x8u;
                    }
                    else
                    {
                        c.V0 = 0x8u;
                        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    }
                }
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Only the low 16 bits of +0x82 are tested. A count of 0x30 reaches zero on the 48th
        // frame, and a starting value of 0 would wrap to 0xFFFF and keep running.
        c.V0 = a.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 - 0x1u;
        a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto Return;
    
    // Reached from a failed allocation in step 3 or the end of step 4. After TE2_DestroyEntity it
    // falls through into Return.
    DestroySelf:
        c.A0 = c.S1;
        c.RA = 0x801CE17Cu;
        TE2_DestroyEntity(c, m);
    
    Return:
        c.RA = a.ReadU32(c.SP + 0x58);
        c.S1 = a.ReadU32(c.SP + 0x54);
        c.S0 = a.ReadU32(c.SP + 0x50);
        c.SP += 0x60;
        return;
    
    // This handler works on the entity whose pointer is stored at 0x80070000 - 0x3D94, not on S1.
    // It clears that entity's +0x3C and asks the same allocator for A0 = 4 and A1 = 0x14. A result
    // of -1 destroys that entity instead.
    _L_801CE2F4:
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.A0 = 0x4u;
        a.WriteU16(c.V0 + 0x3C, (ushort)0);
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x394Cu);
        c.A1 = 0x14u;
        c.RA = 0x801CE318u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 0x3D94u);
            c.RA = 0x801CE33Cu;
            TE2_DestroyEntity(c, m);
            goto _L_801CF0E4;
        }
        // Uses the same index * 0x34 layout from 0x80086A9C as step 3. The index goes to the
        // entity's +0x64, the first node to +0x7C, and bit 0x800000 is set in +0x34.
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6A9Cu;
        c.S0 = c.V0 + c.V1;
        // T1 starts at -7 and rises 2 per pass, and the loop stops after the pass that raises it
        // to 9. That gives 8 nodes, with row offsets -7, -5 and so on up to 7. A3 and T0 start at
        // the byte values 0xB5 and 0xB8 and also step by 2.
        c.T2 = 0x40u;
        c.A2 = 0x80u;
        c.T1 = 0xFFFFFFF9u;
        c.T0 = 0xFFFFFFB8u;
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.A3 = 0xFFFFFFB5u;
        c.V0 = a.ReadU32(c.A0 + 0x34);
        c.V1 = 0x800000u;
        a.WriteU32(c.A0 + 0x64, c.A1);
        a.WriteU32(c.A0 + 0x7C, c.S0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.A0 + 0x34, c.V0);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3D94u);
            c.V0 = 0x12u;
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = 0x164u;
            a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 0x14);
            // A nonzero +0x14 on the entity puts 0x40 in bytes 0xC and 0x24 and 0 in 0x18 and
            // 0x30. Zero swaps them, mirroring the node.
            if (c.V0 != 0u)
            {
                a.WriteU8(c.S0 + 0xC, (byte)c.T2);
                a.WriteU8(c.S0 + 0x18, (byte)0);
                a.WriteU8(c.S0 + 0x24, (byte)c.T2);
                a.WriteU8(c.S0 + 0x30, (byte)0);
            }
            else
            {
                a.WriteU8(c.S0 + 0xC, (byte)0);
                a.WriteU8(c.S0 + 0x18, (byte)c.T2);
                a.WriteU8(c.S0 + 0x24, (byte)0);
                a.WriteU8(c.S0 + 0x30, (byte)c.T2);
            }
            a.WriteU8(c.S0 + 0xD, (byte)c.A3);
            a.WriteU8(c.S0 + 0x19, (byte)c.A3);
            a.WriteU8(c.S0 + 0x25, (byte)c.T0);
            a.WriteU8(c.S0 + 0x31, (byte)c.T0);
            a.WriteU8(c.S0 + 0x6, (byte)c.A2);
            a.WriteU8(c.S0 + 0x5, (byte)c.A2);
            a.WriteU8(c.S0 + 0x4, (byte)c.A2);
            a.WriteU8(c.S0 + 0x12, (byte)c.A2);
            a.WriteU8(c.S0 + 0x11, (byte)c.A2);
            a.WriteU8(c.S0 + 0x10, (byte)c.A2);
            a.WriteU8(c.S0 + 0x1E, (byte)c.A2);
            a.WriteU8(c.S0 + 0x1D, (byte)c.A2);
            a.WriteU8(c.S0 + 0x1C, (byte)c.A2);
            a.WriteU8(c.S0 + 0x2A, (byte)c.A2);
            a.WriteU8(c.S0 + 0x29, (byte)c.A2);
            a.WriteU8(c.S0 + 0x28, (byte)c.A2);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3D94u);
            c.V0 = a.ReadU16(c.V1 + 0x14);
            // The left x is the entity's +0x2 minus 0x30 when +0x14 is nonzero, or minus 0x10
            // otherwise. The right x at +0x14 and +0x2C is always left plus 0x40.
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.V1 + 0x2);
                c.V0 = c.V0 - 0x30u;
            }
            else
            {
                c.V0 = a.ReadU16(c.V1 + 0x2);
                c.V0 = c.V0 - 0x10u;
            }
            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 0x3D94u);
            c.V0 = c.V0 + 0x40u;
            a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.T0 = c.T0 + 0x2u;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            // The top y is the entity's +0x6 + T1 - 3, and the bottom is 4 below. On the first
            // pass that is y-10 to y-6, and on the last pass y+4 to y+8.
            c.V0 = a.ReadU16(c.A0 + 0x6);
            c.V0 = c.V0 + c.T1;
            c.V0 = c.V0 - 0x3u;
            a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 0xA);
            c.T1 = c.T1 + 0x2u;
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V1 = c.V1 + 0x4u;
            a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            c.V1 = a.ReadU16(c.A0 + 0x24);
            c.V0 = 0x2u;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = ((int)c.T1 < 0x9) ? 1u : 0;
            c.V1 = c.V1 + 0x2u;
            a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
            // V1 keeps the node just filled, so after the loop the entity's +0x80 holds the eighth
            // node.
            c.V1 = c.S0;
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) break;
            c.A3 = c.A3 + 0x2u;
        }
        c.A3 = c.A3 + 0x2u;
        // The ninth node has fixed u bytes, v bytes 0xEE and 0xEF, and all four y halfwords at the
        // entity's y + 8. It gets 0xA at +0x32 and is stored at +0x88.
        c.V0 = 0x12u;
        a.WriteU32(c.A0 + 0x80, c.V1);
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x40u;
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        c.V0 = 0xEEu;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xEFu;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = 0x80u;
        a.WriteU8(c.S0 + 0xC, (byte)0);
        a.WriteU8(c.S0 + 0x24, (byte)0);
        a.WriteU8(c.S0 + 0x6, (byte)c.V0);
        a.WriteU8(c.S0 + 0x5, (byte)c.V0);
        a.WriteU8(c.S0 + 0x4, (byte)c.V0);
        a.WriteU8(c.S0 + 0x12, (byte)c.V0);
        a.WriteU8(c.S0 + 0x11, (byte)c.V0);
        a.WriteU8(c.S0 + 0x10, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
        a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
        a.WriteU8(c.S0 + 0x29, (byte)c.V0);
        a.WriteU8(c.S0 + 0x28, (byte)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = 0x164u;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V0 = c.V0 - 0x30u;
        }
        else
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V0 = c.V0 - 0x10u;
        }
        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.V0 = c.V0 + 0x40u;
        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.V1 = a.ReadU16(c.S0 + 0x14);
        a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x6);
        c.V0 = c.V0 + 0x8u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S0 + 0xA);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xAu;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V1 = 0x40u;
        c.V0 = c.V0 + 0x3u;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        a.WriteU32(c.A0 + 0x88, c.S0);
        c.S0 = a.ReadU32(c.S0);
        // The tenth node repeats that geometry with u bytes 0x40 and 0x7F and v bytes 0xC8 and
        // 0xC9. It is stored at +0x8C.
        c.V0 = 0x12u;
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x164u;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = 0x7Fu;
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        c.V0 = 0xC8u;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xC9u;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = 0x80u;
        a.WriteU8(c.S0 + 0xC, (byte)c.V1);
        a.WriteU8(c.S0 + 0x24, (byte)c.V1);
        a.WriteU8(c.S0 + 0x6, (byte)c.V0);
        a.WriteU8(c.S0 + 0x5, (byte)c.V0);
        a.WriteU8(c.S0 + 0x4, (byte)c.V0);
        a.WriteU8(c.S0 + 0x12, (byte)c.V0);
        a.WriteU8(c.S0 + 0x11, (byte)c.V0);
        a.WriteU8(c.S0 + 0x10, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
        a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
        a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
        a.WriteU8(c.S0 + 0x29, (byte)c.V0);
        a.WriteU8(c.S0 + 0x28, (byte)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V0 = c.V0 - 0x30u;
        }
        else
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V0 = c.V0 - 0x10u;
        }
        a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.V0 = c.V0 + 0x40u;
        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x8);
        c.V1 = a.ReadU16(c.S0 + 0x14);
        a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x6);
        c.V0 = c.V0 + 0x8u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S0 + 0xA);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x22, (ushort)c.V1);
        a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xAu;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x2u;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        a.WriteU32(c.A0 + 0x8C, c.S0);
        c.S0 = a.ReadU32(c.S0);
        // TE2_UnkPolyFunc2 is called on the eleventh node before its fields are set. Its chain
        // successor is then filled as a block of values rather than drawn: x at +0x14, y at +0xA,
        // zeroed words at +0xC and +0x10, and 8 at +0x1C and +0x1E.
        c.A0 = c.S0;
        c.RA = 0x801CE6F0u;
        TE2_UnkPolyFunc2(c, m);
        c.V0 = 0x12u;
        c.V1 = 0x5Cu;
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x64u;
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        c.V0 = 0xC0u;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xC8u;
        a.WriteU8(c.S0 + 0xC, (byte)c.V1);
        a.WriteU8(c.S0 + 0x24, (byte)c.V1);
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = 0x164u;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        // A nonzero +0x14 puts the block's x 0x12 left of the entity, and zero puts it 0x12 right.
        // The y sits 0x28 above the entity's +0x6.
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 - 0x12u;
        }
        else
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 + 0x12u;
        }
        a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.V0 = a.ReadU16(c.V0 + 0x6);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 - 0x28u;
        a.WriteU16(c.V1 + 0xA, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0xC, 0u);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0x10, 0u);
        c.V0 = a.ReadU32(c.S0);
        c.V1 = 0x8u;
        a.WriteU16(c.V0 + 0x1C, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU16(c.V0 + 0x1E, (ushort)c.V1);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x80u;
        a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xAu;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x2u;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        // The eleventh node goes to +0x90. The double link read then skips its value block, so the
        // next TE2_UnkPolyFunc2 call gets the thirteenth node.
        a.WriteU32(c.A0 + 0x90, c.S0);
        c.S0 = a.ReadU32(c.S0);
        c.S0 = a.ReadU32(c.S0);
        c.A0 = c.S0;
        c.RA = 0x801CE7F8u;
        TE2_UnkPolyFunc2(c, m);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = 0x12u;
        a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        c.V0 = 0x164u;
        a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        // The thirteenth node's u bytes flip with the entity's +0x14 the same way the strip did,
        // using 0x3C. Its value block gets y + 2, 2 at +0x1C and 1 at +0x1E.
        if (c.V0 == 0u)
        {
            c.V0 = 0x3Cu;
            a.WriteU8(c.S0 + 0xC, (byte)0);
            a.WriteU8(c.S0 + 0x18, (byte)c.V0);
            a.WriteU8(c.S0 + 0x24, (byte)0);
            a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        }
        else
        {
            c.V0 = 0x3Cu;
            a.WriteU8(c.S0 + 0xC, (byte)c.V0);
            a.WriteU8(c.S0 + 0x18, (byte)0);
            a.WriteU8(c.S0 + 0x24, (byte)c.V0);
            a.WriteU8(c.S0 + 0x30, (byte)0);
        }
        c.V0 = 0xD0u;
        a.WriteU8(c.S0 + 0xD, (byte)c.V0);
        a.WriteU8(c.S0 + 0x19, (byte)c.V0);
        c.V0 = 0xDDu;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x14);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 - 0x12u;
        }
        else
        {
            c.V0 = a.ReadU16(c.V1 + 0x2);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 + 0x12u;
        }
        a.WriteU16(c.V1 + 0x14, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.V0 = a.ReadU16(c.V0 + 0x6);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 + 0x2u;
        a.WriteU16(c.V1 + 0xA, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0xC, 0u);
        c.V0 = a.ReadU32(c.S0);
        a.WriteU32(c.V0 + 0x10, 0u);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x2u;
        a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x1u;
        a.WriteU16(c.V1 + 0x1E, (ushort)c.V0);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = 0x80u;
        a.WriteU8(c.V1 + 0x2A, (byte)c.V0);
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.V0 = a.ReadU16(c.A0 + 0x24);
        c.V1 = 0xAu;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        c.V0 = c.V0 + 0x2u;
        a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        // The thirteenth node goes to +0x9C. The entity's +0x84 becomes a 0x10-frame countdown,
        // its +0x56 is cleared, and its +0x2E step advances so the next frame runs the countdown
        // handler.
        c.V1 = a.ReadU16(c.A0 + 0x2E);
        c.V0 = 0x10u;
        a.WriteU32(c.A0 + 0x9C, c.S0);
        a.WriteU16(c.A0 + 0x84, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x56, (ushort)0);
        c.V1 = c.V1 + 0x1u;
        a.WriteU16(c.A0 + 0x2E, (ushort)c.V1);
        goto _L_801CF0E4;
    
    // Counts the entity's +0x84 down. After 16 frames from 0x10 it zeroes phase bytes +0x94 to
    // +0x98 and +0x9B and arms +0x99 with 0x24 and +0x9A with 0x30. It then advances +0x2E.
    _L_801CE930:
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 - 0x1u;
        a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto _L_801CF0E4;
        a.WriteU8(c.V1 + 0x94, (byte)0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        a.WriteU8(c.V0 + 0x95, (byte)0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        a.WriteU8(c.V0 + 0x96, (byte)0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        a.WriteU8(c.V0 + 0x97, (byte)0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        a.WriteU8(c.V0 + 0x98, (byte)0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = 0x24u;
        a.WriteU8(c.V1 + 0x99, (byte)c.V0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = 0x30u;
        a.WriteU8(c.V1 + 0x9A, (byte)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        a.WriteU8(c.V0 + 0x9B, (byte)0);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x2E);
        c.V0 = c.V0 + 0x1u;
        a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
        goto _L_801CF0E4;
    
    // From here +0x84 counts up each frame. The first-strip phase byte +0x94 is 0 for the
    // shrinking pass below, 1 for FirstPolyPhase1, and any other value skips straight to the
    // second node's update.
    _L_801CE9EC:
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.A0 = a.ReadU8(c.V1 + 0x94);
        c.V0 = c.V0 + 0x1u;
        if (c.A0 == 0u)
        {
            a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        }
        else
        {
            a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
            c.V0 = 0x1u;
            if (c.A0 != c.V0) goto UpdateSecondPoly;
            goto FirstPolyPhase1;
        }
        // After the call to 0x801CE194, the first strip node moves up 3 per frame. On odd counts
        // its x span narrows by 2 at each end pair.
        c.RA = 0x801CEA28u;
        Dispatcher.Call(c, m, 0x801CE194u);
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.S0 = a.ReadU32(c.A0 + 0x7C);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = a.ReadU16(c.S0 + 0x16);
        c.V0 = c.V0 - 0x3u;
        c.V1 = c.V1 - 0x3u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        c.V0 = a.ReadU16(c.A0 + 0x84);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 - 0x1u;
            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x14, (ushort)c.V1);
        }
        // Once the right x minus the left x, signed, drops below 0x20, +0x84 is reset to 0xC and
        // +0x94 becomes 1. From the initial span of 0x40 this takes 17 narrowings.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x14);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 - c.V1;
        c.V0 = ((int)c.V0 < 0x20) ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.A0 = 0xCu;
        }
        else
        {
            c.A0 = 0xCu;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3D94u);
            c.V1 = a.ReadU8(c.V0 + 0x94);
            a.WriteU16(c.V0 + 0x84, (ushort)c.A0);
            c.V1 = c.V1 + 0x1u;
            a.WriteU8(c.V0 + 0x94, (byte)c.V1);
        }
        // The loop covers the next six strip nodes, with A0 running from 1 to 6. It moves the
        // bottom-left x right by 2 and the bottom-right x left by 2.
        c.S0 = a.ReadU32(c.S0);
        c.A0 = 0u;
        c.A0 = c.A0 + 0x1u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x20);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x2u;
            c.V1 = c.V1 - 0x2u;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            c.V0 = ((int)c.A0 < 0x6) ? 1u : 0;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) break;
            c.A0 = c.A0 + 0x1u;
        }
        c.A0 = c.A0 + 0x1u;
        c.A0 = c.A0 - 0x1u;
        goto UpdateSecondPoly;
    
    // Phase 1 moves the first node down 6 per frame. It moves the same six nodes' lower corners in
    // by 1, and on odd counts the eighth node (+0x80) is also adjusted.
    FirstPolyPhase1:
        c.RA = 0x801CEAFCu;
        Dispatcher.Call(c, m, 0x801CE194u);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.S0 = a.ReadU32(c.V0 + 0x7C);
        c.A0 = 0u;
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = a.ReadU16(c.S0 + 0x16);
        c.V0 = c.V0 + 0x6u;
        c.V1 = c.V1 + 0x6u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        c.S0 = a.ReadU32(c.S0);
        c.A0 = c.A0 + 0x1u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x20);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 - 0x1u;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            c.V0 = ((int)c.A0 < 0x6) ? 1u : 0;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) break;
            c.A0 = c.A0 + 0x1u;
        }
        c.A0 = c.A0 + 0x1u;
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - 0x1u;
        }
        else
        {
            c.A0 = c.A0 - 0x1u;
            c.S0 = a.ReadU32(c.V1 + 0x80);
            c.V0 = a.ReadU16(c.S0 + 0x20);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1u;
            c.V1 = c.V1 - 0x2u;
            a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
        }
        // When the first node's top y passes the entity's y + 8, bit 0x8 of +0x32 is set on 8
        // consecutive nodes starting at the first. +0x94 is not changed here, so the test repeats
        // each frame.
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.S0 = a.ReadU32(c.V0 + 0x7C);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x6);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0xA);
        c.V0 = c.V0 + 0x8u;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        if (c.V0 != 0u)
        {
            c.A0 = 0u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 0x32);
                c.A0 = c.A0 + 0x1u;
                c.V0 = c.V0 | 0x8u;
                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 0x8) ? 1u : 0;
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0u);
        }
    
    // The second node's phase byte +0x95 works as follows. 0 counts +0x99 down, 1 rises and
    // widens, 2 enters SecondPolyPhase2, and 3 or more skips ahead.
    UpdateSecondPoly:
        c.A1 = 0x80070000u;
        c.A1 = a.ReadU32(c.A1 - 0x3D94u);
        c.V1 = a.ReadU8(c.A1 + 0x95);
        c.V0 = 0x1u;
        if (c.V1 != c.V0)
        {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto UpdateThirdPoly;
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0x55550000u;
                    goto SecondPolyPhase2;
                }
                c.V1 = 0x55550000u;
                goto UpdateThirdPoly;
            }
            // Phase 0 waits out the 0x24 frames loaded into +0x99. It then clears bit 0x8 of +0x32
            // on the +0x88 node and reloads +0x99 with 0xF for phase 1.
            c.V0 = a.ReadU8(c.A1 + 0x99);
            c.V0 = c.V0 - 0x1u;
            a.WriteU8(c.A1 + 0x99, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0u) goto UpdateThirdPoly;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3D94u);
            c.S0 = a.ReadU32(c.V1 + 0x88);
            c.V0 = a.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 & 0xFFF7;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = 0xFu;
            a.WriteU8(c.V1 + 0x99, (byte)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3D94u);
            c.V0 = a.ReadU8(c.V1 + 0x95);
            c.V0 = c.V0 + 0x1u;
            goto StoreSecondPhase;
        }
        c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
        // Phase 1 raises the v bytes at +0x25 and +0x31 by 1 and moves the node's y up 2. Every
        // fourth frame it also widens x by 1 on each side, and it ends when +0x99 counts out its
        // 15 frames.
        c.S0 = a.ReadU32(c.A1 + 0x88);
        c.V0 = a.ReadU8(c.S0 + 0x25);
        c.V0 = c.V0 + 0x1u;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = c.V0 - 0x2u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 & 0x3u;
        if (c.V0 == 0u)
        {
            c.V0 = a.ReadU16(c.S0 + 0x8);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x1u;
            c.V1 = c.V1 + 0x1u;
            a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x14, (ushort)c.V1);
        }
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU8(c.V1 + 0x99);
        c.V0 = c.V0 - 0x1u;
        a.WriteU8(c.V1 + 0x99, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0u) goto UpdateThirdPoly;
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU8(c.V1 + 0x95);
        c.V0 = c.V0 + 0x1u;
        goto StoreSecondPhase;
    
    // Multiplying by 0x55555556, taking HI and subtracting the sign bit gives the counter divided
    // by 3, truncated toward zero. The v bytes drop only when the remainder is zero: a counter of
    // 9 gives 9 - 3*3 = 0, while 10 gives 1.
    SecondPolyPhase2:
        c.V0 = a.ReadU16(c.A1 + 0x84);
        c.V1 = c.V1 | 0x5556u;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        product = (long)(int)c.A0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.S0 = a.ReadU32(c.A1 + 0x88);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 16;
        if (c.A0 == 0u)
        {
            c.V0 = a.ReadU8(c.S0 + 0x25);
            c.V0 = c.V0 - 0x1u;
            a.WriteU8(c.S0 + 0x25, (byte)c.V0);
            a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        }
        // The node then moves down by 1. Once its top y passes the signed +0x22 halfword, bit 0x8
        // is set on +0x32 and phase 8 is stored, which later frames skip.
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x22);
        c.V0 = c.V0 + 0x1u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0xA);
        c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0;
        if (c.V1 == 0u)
        {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            goto UpdateThirdPoly;
        }
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = c.V0 | 0x8u;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = 0x8u;
    
    // Each path into this label leaves V1 pointing at the entity and V0 holding the new phase.
    StoreSecondPhase:
        a.WriteU8(c.V1 + 0x95, (byte)c.V0);
    
    // The third node's phase byte +0x96 works as follows. 0 counts +0x9A down, 1 scrolls, 2 enters
    // ThirdPolyPhase2, and any other value goes to the exit.
    UpdateThirdPoly:
        c.A1 = 0x80070000u;
        c.A1 = a.ReadU32(c.A1 - 0x3D94u);
        c.V1 = a.ReadU8(c.A1 + 0x96);
        c.V0 = 0x1u;
        if (c.V1 != c.V0)
        {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u) goto _L_801CF0E4;
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) goto _L_801CF0E4;
                goto ThirdPolyPhase2;
            }
            // Phase 0 waits out the 0x30 frames in +0x9A, then clears bit 0x8 of +0x32 on the
            // +0x8C node and moves to phase 1.
            c.V0 = a.ReadU8(c.A1 + 0x9A);
            c.V0 = c.V0 - 0x1u;
            a.WriteU8(c.A1 + 0x9A, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0u) goto _L_801CF0E4;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3D94u);
            c.S0 = a.ReadU32(c.V0 + 0x8C);
            c.V1 = a.ReadU16(c.S0 + 0x32);
            c.V1 = c.V1 & 0xFFF7;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0 + 0x96);
            c.V1 = c.V1 + 0x1u;
            a.WriteU8(c.V0 + 0x96, (byte)c.V1);
            goto _L_801CF0E4;
        }
        // Phase 1 adds 4 to the v bytes and moves the node up 4 per frame. From 0xC9 the v byte
        // reaches 0xF9 after 12 frames and ends the phase.
        c.V0 = ((int)c.V1 < 0x2) ? 1u : 0;
        c.S0 = a.ReadU32(c.A1 + 0x8C);
        c.V0 = a.ReadU8(c.S0 + 0x25);
        c.V0 = c.V0 + 0x4u;
        a.WriteU8(c.S0 + 0x25, (byte)c.V0);
        a.WriteU8(c.S0 + 0x31, (byte)c.V0);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = a.ReadU8(c.S0 + 0x25);
        c.V0 = c.V0 - 0x4u;
        c.V1 = (c.V1 < 0xF9u) ? 1u : 0;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        if (c.V1 != 0u)
        {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            goto _L_801CF0E4;
        }
        // Ending phase 1 clears bit 0x8 of +0x32 on the +0x90 and +0x9C nodes and stores
        // 0xFFFF0000 in the +0x90 value block's +0x10 word.
        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.S0 = a.ReadU32(c.A0 + 0x90);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 & 0xFFF7;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = 0xFFFF0000u;
        a.WriteU32(c.V1 + 0x10, c.V0);
        c.S0 = a.ReadU32(c.A0 + 0x9C);
        c.V0 = a.ReadU16(c.S0 + 0x32);
        c.V0 = c.V0 & 0xFFF7;
        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = a.ReadU8(c.A0 + 0x96);
        c.V0 = c.V0 + 0x1u;
        a.WriteU8(c.A0 + 0x96, (byte)c.V0);
        goto _L_801CF0E4;
    
    // The +0x8C node moves down 1 per frame. When its top y equals the signed +0x2E halfword,
    // +0x84 is reset to 1, +0x9B is cleared, bit 0x8 is set and the step +0x2E advances.
    ThirdPolyPhase2:
        c.S0 = a.ReadU32(c.A1 + 0x8C);
        c.V0 = a.ReadU16(c.S0 + 0xA);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x2E);
        c.V0 = c.V0 + 0x1u;
        a.WriteU16(c.S0 + 0xA, (ushort)c.V0);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0xA);
        if (c.A0 != c.V1)
        {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        }
        else
        {
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x1u;
            a.WriteU16(c.A1 + 0x84, (ushort)c.V0);
            a.WriteU8(c.A1 + 0x9B, (byte)0);
            c.V0 = a.ReadU16(c.S0 + 0x32);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3D94u);
            c.V0 = c.V0 | 0x8u;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 0x2E);
            c.V0 = c.V0 + 0x1u;
            a.WriteU16(c.V1 + 0x2E, (ushort)c.V0);
        }
        // Each frame both value-block nodes go through TE2_UnkPrimHelper, and the +0x90 block's
        // +0x10 word gains 0x1000.
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.S0 = a.ReadU32(c.V0 + 0x90);
        c.A0 = c.S0;
        c.RA = 0x801CEF58u;
        TE2_UnkPrimHelper(c, m);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = a.ReadU32(c.V1 + 0x10);
        c.V0 = c.V0 + 0x1000u;
        a.WriteU32(c.V1 + 0x10, c.V0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.S0 = a.ReadU32(c.V0 + 0x9C);
        c.A0 = c.S0;
        c.RA = 0x801CEF88u;
        TE2_UnkPrimHelper(c, m);
        // In the +0x9C block, +0x1E climbs by 1 only while below 13. +0x1C climbs by 2 only while
        // below 0x3C, so from 2 it stops at 60.
        c.A0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x1E);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < 0xD) ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 0x1u;
        }
        else
        {
            c.V0 = c.V1 + 0x1u;
            a.WriteU16(c.A0 + 0x1E, (ushort)c.V0);
        }
        c.V1 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 0x1C);
        c.A1 = c.V0;
        c.V0 = ((int)c.V0 < 0x3C) ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.V0 = c.A1 + 0x2u;
            goto _L_801CF0E4;
        }
        c.V0 = c.A1 + 0x2u;
        a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
        goto _L_801CF0E4;
    
    // The last handler advances the +0x84 counter and runs TE2_UnkPrimHelper on the +0x9C node.
    // Every fourth frame it flips +0x9B between 0 and 1.
    _L_801CEFD4:
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.S0 = a.ReadU32(c.V1 + 0x9C);
        c.V0 = c.V0 + 0x1u;
        c.A0 = c.S0;
        a.WriteU16(c.V1 + 0x84, (ushort)c.V0);
        c.RA = 0x801CEFF8u;
        TE2_UnkPrimHelper(c, m);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3D94u);
        c.V0 = a.ReadU16(c.V1 + 0x84);
        c.V0 = c.V0 & 0x3u;
        if (c.V0 == 0u)
        {
            c.V0 = a.ReadU8(c.V1 + 0x9B);
            c.V0 = c.V0 ^ 0x1u;
            a.WriteU8(c.V1 + 0x9B, (byte)c.V0);
        }
        c.A0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x1E);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < 0xD) ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 + 0x1u;
        }
        else
        {
            c.V0 = c.V1 + 0x1u;
            a.WriteU16(c.A0 + 0x1E, (ushort)c.V0);
        }
        // Here +0x1C grows by 1 rather than 2, under the same limit of 0x3C.
        c.V1 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 0x1C);
        c.A1 = c.V0;
        c.V0 = ((int)c.V0 < 0x3C) ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.V0 = c.A1 + 0x1u;
        }
        else
        {
            c.V0 = c.A1 + 0x1u;
            a.WriteU16(c.V1 + 0x1C, (ushort)c.V0);
        }
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 - 0x3D94u);
        c.S0 = a.ReadU32(c.V0 + 0x90);
        c.A0 = c.S0;
        c.RA = 0x801CF088u;
        TE2_UnkPrimHelper(c, m);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = a.ReadU32(c.V1 + 0x10);
        c.V0 = c.V0 + 0x1000u;
        a.WriteU32(c.V1 + 0x10, c.V0);
        // When the +0x90 value block's y passes the entity's y + 6, that node gets bit 0x8 on
        // +0x32 and the entity's step +0x2E advances.
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 0x3D94u);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x6);
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0xA);
        c.V0 = c.V0 + 0x6u;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S0 + 0x32);
            c.V0 = c.V0 | 0x8u;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 0x2E);
            c.V0 = c.V0 + 0x1u;
            a.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
        }
    
    _L_801CF0E4:
        c.RA = a.ReadU32(c.SP + 0x34);
        c.S0 = a.ReadU32(c.SP + 0x30);
        c.SP += 0x38;
    }
}
