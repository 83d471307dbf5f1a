/*
 * Runs per-frame update handlers for three game entities, working directly on emulated CPU
 * registers in CpuContext and on guest memory through PSMemory. Each handler receives the entity's
 * address in A0, keeps it in S0, and reads the halfword at entity+44 to choose between one-time
 * setup (zero) and later per-frame work. The handlers call each other's shared helpers
 * (TE1_InitializeEntity, TE1_AnimateEntity, TE1_DestroyEntity, func_801C3A98) directly, and reach
 * other code through Dispatcher.Call with either a fixed address or a function pointer loaded from
 * a memory table. Every handler saves the S registers it uses and RA in its own stack frame, and
 * restores them before returning.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
public static partial class SoTN_te1
{
    // Symbols: TE1_EntityExplosion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityExplosion(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves 24 bytes of emulated stack and saves S0 and RA there, because S0 is overwritten
        // with the entity pointer and RA is changed by the nested calls. The restore at the end
        // must use the same offsets.
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        // The halfword at +44 selects the path: zero runs setup, and any other value runs the
        // per-frame update.
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            // A0 is set to a table address in guest memory, built as a base plus an offset, and
            // passed to TE1_InitializeEntity. Each RA assignment before a call stores the return
            // address the guest code expects to see.
            c.A0 = 2149056512u;
            c.A0 += 2408u;
            c.RA = 2149342192u;
            TE1_InitializeEntity(c, m);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 84u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            a.WriteU16(c.S0 + 80u, (ushort)(0u));
            a.WriteU16(c.S0 + 82u, (ushort)(0u));
            // Bits 4–7 of the parameter at +48 choose the byte at +24. If they are clear, it gets
            // 48. Otherwise +22 is set to 33173 and +24 ends up as 16, because the earlier write
            // of 48 is overwritten.
            c.V0 &= 240u;
            if (c.V0 == 0u)
            {
                a.WriteU8(c.S0 + 24u, (byte)(c.V1));
            }
            else
            {
                a.WriteU8(c.S0 + 24u, (byte)(c.V1));
                c.V0 = 33173u;
                a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 16u;
                a.WriteU8(c.S0 + 24u, (byte)(c.V0));
            }
            // A nonzero high byte of +48 is shifted down and stored at +36. For example, +48 =
            // 0x0213 stores 2 at +36 and 16 at +24 (0x10 is set), then keeps the low nibble 3.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 &= 65280u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
            // +48 is reduced to its low nibble, so later frames index tables with a value from 0
            // to 15. That index, times 4, picks a word from the table at base+5908 and stores it
            // at +12. With nibble 3 the word is read from base+5908+12.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 &= 15u;
            a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At + 5908u);
            a.WriteU32(c.S0 + 12u, c.V0);
        }
        else
        {
            // On each frame after setup, the word at +12 is added to the word at +4. The same +48
            // index then picks the animation table pointer at base+6080, which is passed in A0
            // with the entity in A1.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 += c.A0;
            c.V1 = c.V1 << 2;
            a.WriteU32(c.S0 + 4u, c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.A0 = a.ReadU32(c.At + 6080u);
            c.A1 = c.S0;
            c.RA = 2149342360u;
            TE1_AnimateEntity(c, m);
            // TE1_AnimateEntity returns its result in V0. Zero means the entity is destroyed right
            // away, and A0 is reloaded from S0 because the call may have changed it.
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149342376u;
                TE1_DestroyEntity(c, m);
            }
        }
        // Restores RA and S0 and releases the 24-byte frame, undoing the prologue exactly.
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    // Symbols: TE1_Unreferenced_MAD_ST0_func

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_Unreferenced_MAD_ST0_func(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The prologue matches TE1_EntityExplosion's, with S0 holding the entity pointer and RA
        // saved at SP+20.
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u)
        {
            // Once set up, the signed halfword at +6 is compared against 241. Values of 240 or
            // less keep the entity alive by calling the fixed dispatcher target and then
            // func_801C3A98. Values of 241 or more destroy it.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = ((int)c.V0 < 241) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.RA = 2149342456u;
                // A0 still holds the entity pointer received on entry, because nothing before this
                // call overwrote it.
                TE1_DestroyEntity(c, m);
            }
            else
            {
                c.RA = 2149342472u;
                Dispatcher.Call(c, m, 2149333704u);
                c.RA = 2149342480u;
                func_801C3A98(c, m);
            }
        }
        else
        {
            // Setup copies byte +124 into halfword +86. It then uses byte +128, times 4, to index
            // 4-byte records at base+6100. Each record holds two signed halfwords: the first is
            // sign-extended into word +8 and the second into word +12.
            c.A0 = 2149056512u;
            c.A0 += 2384u;
            c.RA = 2149342504u;
            TE1_InitializeEntity(c, m);
            c.V0 = a.ReadU8(c.S0 + 128u);
            c.V1 = a.ReadU8(c.S0 + 124u);
            c.V0 = c.V0 << 2;
            a.WriteU16(c.S0 + 86u, (ushort)(c.V1));
            c.At = 2149056512u;
            c.At += c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.At + 6100u);
            c.V0 = a.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 << 2;
            a.WriteU32(c.S0 + 8u, c.V1);
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.At + 6102u);
            // A nonzero parameter at +48 also decrements the halfword at +36 by one, wrapping from
            // 0 to 65535 as the value is truncated to 16 bits.
            c.V1 = a.ReadU16(c.S0 + 48u);
            if (c.V1 == 0u)
            {
                a.WriteU32(c.S0 + 12u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                c.V0 -= 1u;
                a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    // Symbols: TE1_EntityEquipItemDrop

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityEquipItemDrop(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // skipPrimitiveUpdate stops the shared coordinate and flash update after the allocation
        // path destroys the entity. landed records whether the downward probe stopped the item on
        // this frame.
        bool skipPrimitiveUpdate = false;
        bool landed = false;
        // An 88-byte frame holds S0 to S5 and RA at SP+56..80. SP+16 onward serves as the output
        // buffer for the collision probes, which is read back at SP+16 and SP+40.
        c.SP -= 88u;
        a.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 80u, c.RA);
        a.WriteU32(c.SP + 76u, c.S5);
        a.WriteU32(c.SP + 72u, c.S4);
        a.WriteU32(c.SP + 68u, c.S3);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        // S2 keeps the low 15 bits of +48, which later choose the table record. Bit 15 is tested
        // separately in the timer state.
        c.V0 = a.ReadU16(c.S0 + 48u);
        c.V1 = a.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u)
        {
            c.S2 = c.V0 & 32767u;
        }
        else
        {
            c.S2 = c.V0 & 32767u;
            // For a nonzero state below 5, a nonzero byte at +72 forces the state to 5. V1 is then
            // reloaded so that the jump below uses the new state.
            c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                c.V0 = a.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    c.V1 = a.ReadU16(c.S0 + 44u);
                }
            }
        }
        // Only states 0–5 run a handler. The state times 4 indexes a word table at
        // 2149318656−5732, and each word is a code address matched against the case labels. A
        // state of 6 or more skips straight to the shared update.
        c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 5732u);
            switch (c.V0)
            {
                case 2149342744u:
                    c.A0 = 2149056512u;
                    c.A0 += 2396u;
                    c.RA = 2149342760u;
                    TE1_InitializeEntity(c, m);
                    a.WriteU16(c.S0 + 124u, (ushort)(0u));
                    break;
                case 2149342768u:
                    // A collision probe is called through a function pointer, with the coordinates
                    // at +2 and +6 passed as signed halfwords and SP+16 as the result buffer. Any
                    // of the low three result bits being set destroys the entity immediately.
                    c.A2 = c.SP + 16u;
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14664u);
                    c.A3 = 0u;
                    c.RA = 2149342800u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 &= 7u;
                    if (c.V0 != 0u)
                    {
                        c.S1 = 0u;
                        c.A0 = c.S0;
                        c.RA = 2149343852u;
                        TE1_DestroyEntity(c, m);
                        break;
                    }
                    c.S1 = 0u;
                    // Scans up to 32 halfword slots at S5 for the first zero entry. S1 is the
                    // index, and S1<<16 followed by an arithmetic >>15 gives the byte offset 2·S1.
                    // The loop exits with S1 set to the free slot, or to 32 when none is found.
                    c.S5 = 2149449728u;
                    c.S5 = c.S5 - 11040u;
                    c.V0 = c.S1 << 16;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 += c.S5;
                        c.V0 = a.ReadU16(c.V0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S1 + 1u;
                            break;
                        }
                        c.V0 = c.S1 + 1u;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 4u;
                    }
                    else
                    {
                        c.A0 = 4u;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14668u);
                        c.A1 = 1u;
                        c.RA = 2149342920u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295u;
                        c.V1 = 8388608u;
                        if (c.S3 != c.V0)
                        {
                            // On success, the allocated index is stored at +100, bit 0x800000 is
                            // set in the flags at +52, and the found slot is marked with 480 so
                            // later scans skip it.
                            c.V0 = a.ReadU32(c.S0 + 52u);
                            a.WriteU32(c.S0 + 100u, c.S3);
                            c.V0 |= c.V1;
                            a.WriteU32(c.S0 + 52u, c.V0);
                            c.V0 = c.S4 << 1;
                            c.V0 += c.S5;
                            c.V1 = 480u;
                            a.WriteU16(c.V0, (ushort)(c.V1));
                            c.V1 = c.S2 & 65535u;
                            // Values of S2 below 173 index 52-byte records (S2·13·4) in one table
                            // and read halfwords at +44/+46. Larger values index 32-byte records
                            // ((S2−173)<<5) in another table and read +24/+26. For example, S2=180
                            // reads record 7 at offset 224.
                            c.V0 = (c.V1 < 173u) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 << 1;
                                c.S2 -= 173u;
                                c.V0 = c.S2 & 65535u;
                                c.V1 = 2147745792u;
                                c.V1 = a.ReadU32(c.V1 - 14544u);
                                c.V0 = c.V0 << 5;
                                c.V0 += c.V1;
                                c.A0 = a.ReadU16(c.V0 + 24u);
                                c.A1 = a.ReadU16(c.V0 + 26u);
                            }
                            else
                            {
                                c.V0 = c.V1 << 1;
                                c.V0 += c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 += c.V1;
                                c.V1 = 2147745792u;
                                c.V1 = a.ReadU32(c.V1 - 14548u);
                                c.V0 = c.V0 << 2;
                                c.V0 += c.V1;
                                c.A0 = a.ReadU16(c.V0 + 44u);
                                c.A1 = a.ReadU16(c.V0 + 46u);
                            }
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14552u);
                            c.A2 = c.S4;
                            c.RA = 2149343100u;
                            Dispatcher.Call(c, m, c.V0);
                            // The record for the allocated index sits at 2148007936+27292 + 52·S3,
                            // computed as ((S3·3)·4 + S3)·4. For S3=3 that is offset 156.
                            c.V0 = c.S3 << 1;
                            c.V0 += c.S3;
                            c.V0 = c.V0 << 2;
                            c.V0 += c.S3;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 27292u;
                            c.A3 = c.V0 + c.V1;
                            c.V1 = c.S1;
                            // Slot S1 selects a 16-unit cell: its low three bits give the column
                            // and bits 3–4 give the row. Corner bytes are inset 1 and 15 from the
                            // cell edge. For S1=10, the corner bytes are 33 and 47 horizontally
                            // and 145 and 159 vertically.
                            c.A0 = c.V1 & 7u;
                            c.A0 = c.A0 << 4;
                            c.A1 = c.A0 | 1u;
                            c.A0 = c.A0 | 15u;
                            c.V1 &= 24u;
                            c.V1 = c.V1 << 1;
                            c.A2 = c.V1 | 129u;
                            c.V1 = c.V1 | 143u;
                            c.V0 = 26u;
                            a.WriteU16(c.A3 + 26u, (ushort)(c.V0));
                            c.V0 = c.S1 + 464u;
                            a.WriteU8(c.A3 + 49u, (byte)(c.V1));
                            a.WriteU8(c.A3 + 37u, (byte)(c.V1));
                            c.V1 = 128u;
                            a.WriteU16(c.A3 + 14u, (ushort)(c.V0));
                            c.V0 = 6u;
                            a.WriteU8(c.A3 + 36u, (byte)(c.A1));
                            a.WriteU8(c.A3 + 12u, (byte)(c.A1));
                            a.WriteU8(c.A3 + 48u, (byte)(c.A0));
                            a.WriteU8(c.A3 + 24u, (byte)(c.A0));
                            a.WriteU8(c.A3 + 25u, (byte)(c.A2));
                            a.WriteU8(c.A3 + 13u, (byte)(c.A2));
                            a.WriteU16(c.A3 + 38u, (ushort)(c.V1));
                            a.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S0 + 44u);
                            // Sets the flash counter at +124 to 128 and advances the state to the
                            // next handler.
                            a.WriteU16(c.S0 + 124u, (ushort)(c.V1));
                            c.V0 += 1u;
                            a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                            break;
                        }
                    }
                    c.A0 = c.S0;
                    c.RA = 2149342948u;
                    TE1_DestroyEntity(c, m);
                    skipPrimitiveUpdate = true;
                    break;
                case 2149343244u:
                    c.V0 = a.ReadU32(c.S0 + 8u);
                    // While word +8 is negative, a probe at y−7 is run. If bit 0 or bit 2 of the
                    // result is set, word +12 is cleared.
                    if ((int)c.V0 >= 0)
                    {
                        c.A2 = c.SP + 16u;
                    }
                    else
                    {
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14664u);
                        c.A1 -= 7u;
                        c.RA = 2149343292u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 &= 5u;
                        if (c.V0 != 0u)
                        {
                            a.WriteU32(c.S0 + 12u, 0u);
                        }
                    }
                    c.RA = 2149343324u;
                    func_801C3A98(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    // A second probe is run at y+7. If it hits while +12 is positive, +8 and +12
                    // are cleared, +128 is set to 240, the halfword at SP+40 is added to +6, and
                    // the state advances.
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14664u);
                    c.A1 += 7u;
                    c.RA = 2149343360u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 &= 5u;
                    landed = false;
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 240u;
                        }
                        else
                        {
                            c.V0 = 240u;
                            a.WriteU32(c.S0 + 8u, 0u);
                            a.WriteU32(c.S0 + 12u, 0u);
                            c.A0 = a.ReadU16(c.SP + 40u);
                            c.V1 = a.ReadU16(c.S0 + 44u);
                            a.WriteU8(c.S0 + 128u, (byte)(c.V0));
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 += 1u;
                            c.V0 += c.A0;
                            a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 44u, (ushort)(c.V1));
                            landed = true;
                        }
                    }
                    // The fixed dispatcher call only runs on frames where the item did not land.
                    if (!landed)
                    {
                        c.RA = 2149343448u;
                        Dispatcher.Call(c, m, 2149333704u);
                    }
                    c.A0 = 2149056512u;
                    c.A0 += 5900u;
                    c.A1 = 2u;
                    c.RA = 2149343464u;
                    TE1_CheckFieldCollision(c, m);
                    break;
                case 2149343472u:
                    c.A0 = 1u;
                    c.RA = 2149343480u;
                    TE1_PrizeDropFall2(c, m);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 & 32768u;
                    // When bit 15 of +48 is set, the timer at +128 is frozen. Otherwise it counts
                    // down once per frame, and on reaching 0 it is reloaded with 80 and the state
                    // advances.
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        c.V0 -= 1u;
                        a.WriteU8(c.S0 + 128u, (byte)(c.V0));
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = 80u;
                        }
                        else
                        {
                            c.V1 = 80u;
                            c.V0 = a.ReadU16(c.S0 + 44u);
                            a.WriteU8(c.S0 + 128u, (byte)(c.V1));
                            c.V0 += 1u;
                            a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                        }
                    }
                    break;
                case 2149343548u:
                    c.A0 = 1u;
                    c.RA = 2149343556u;
                    TE1_PrizeDropFall2(c, m);
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    // Adding 255 and truncating to a byte decrements the timer at +128, and
                    // reaching 0 destroys the entity. Bit 1 of the new count chooses 8 or 2 for
                    // halfword +50 of the allocated record. For example, 80 becomes 79, whose bit
                    // 1 is set, so 8 is written.
                    c.A0 = c.V0 + 255u;
                    c.V0 = c.A0;
                    a.WriteU8(c.S0 + 128u, (byte)(c.V0));
                    c.V0 = c.V0 & 255u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149343852u;
                        TE1_DestroyEntity(c, m);
                        break;
                    }
                    c.V1 = a.ReadU32(c.S0 + 100u);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 27292u;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 8u;
                        c.V0 = 2u;
                        a.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                    }
                    else
                    {
                        c.V0 = 8u;
                        a.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                    }
                    break;
                case 2149343660u:
                    c.S1 = 2148073472u;
                    c.S1 = c.S1 + 28352u;
                    // If the word at 2148073472+28352 is nonzero, a pointer call is made with the
                    // following word as its argument, and the word is then cleared. After that, a
                    // fixed call is made with 1650.
                    c.V0 = a.ReadU32(c.S1);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 2148073472u;
                        c.A0 = a.ReadU32(c.A0 + 28356u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14672u);
                        c.RA = 2149343712u;
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU32(c.S1, 0u);
                    }
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14632u);
                    c.A0 = 1650u;
                    c.RA = 2149343736u;
                    Dispatcher.Call(c, m, c.V0);
                    // The same S2 split is used again: A1 is 0 for the 52-byte table and 2 for the
                    // 32-byte table. The first word of the record is kept in S1 and then passed
                    // with 1 to func_801C2AC8 before the entity is destroyed.
                    c.A0 = c.S2 & 65535u;
                    c.V0 = (c.A0 < 173u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.A0 << 1;
                        c.S2 -= 173u;
                        c.A0 = c.S2 & 65535u;
                        c.A1 = 2u;
                        c.V1 = 2147745792u;
                        c.V1 = a.ReadU32(c.V1 - 14544u);
                        c.V0 = c.A0 << 5;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0u;
                        c.V0 += c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 += c.A0;
                        c.V1 = 2147745792u;
                        c.V1 = a.ReadU32(c.V1 - 14548u);
                        c.V0 = c.V0 << 2;
                    }
                    c.V0 += c.V1;
                    c.V1 = 2147745792u;
                    c.V1 = a.ReadU32(c.V1 - 14520u);
                    c.S1 = a.ReadU32(c.V0);
                    c.RA = 2149343832u;
                    Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.RA = 2149343844u;
                    func_801C2AC8(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149343852u;
                    TE1_DestroyEntity(c, m);
                    break;
                default:
                    // 1 unknown jumps
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        if (!skipPrimitiveUpdate)
        {
            // From state 2 onward, the record at 52·(+100) gets four corner pairs forming a
            // 14-unit square around the coordinates at +2 and +6. The x values are written at
            // 8/20/32/44 and the y values at 10/22/34/46.
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = ((int)c.V0 < 2) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 27292u;
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.A3 = c.V0 + c.A0;
                c.V0 = c.V1 - 7u;
                c.V1 = c.V1 + 7u;
                a.WriteU16(c.A3 + 32u, (ushort)(c.V0));
                a.WriteU16(c.A3 + 8u, (ushort)(c.V0));
                a.WriteU16(c.A3 + 44u, (ushort)(c.V1));
                a.WriteU16(c.A3 + 20u, (ushort)(c.V1));
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = c.V0 - 7u;
                c.V0 = c.V0 + 7u;
                a.WriteU16(c.A3 + 22u, (ushort)(c.V1));
                a.WriteU16(c.A3 + 10u, (ushort)(c.V1));
                a.WriteU16(c.A3 + 46u, (ushort)(c.V0));
                a.WriteU16(c.A3 + 34u, (ushort)(c.V0));
                // While the counter at +124 is nonzero it is decremented, and bit 1 of the new
                // value chooses 255 or 128 for three bytes at each corner. Starting at 128, this
                // gives 127→255, 126→255, 125→128, 124→128, alternating every two frames.
                c.V0 = a.ReadU16(c.S0 + 124u);
                if (c.V0 == 0u)
                {
                    c.V1 = 65535u;
                }
                else
                {
                    c.V1 = 65535u;
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V0 += c.V1;
                    a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 255u;
                    }
                    else
                    {
                        c.V0 = 255u;
                        c.V0 = 128u;
                    }
                    a.WriteU8(c.A3 + 42u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 30u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 18u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 6u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 41u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 29u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 17u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 5u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 40u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 28u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 16u, (byte)(c.V0));
                    a.WriteU8(c.A3 + 4u, (byte)(c.V0));
                }
            }
        }
        // Restores RA and S0 to S5 from the 88-byte frame before returning.
        c.RA = a.ReadU32(c.SP + 80u);
        c.S5 = a.ReadU32(c.SP + 76u);
        c.S4 = a.ReadU32(c.SP + 72u);
        c.S3 = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP += 88u;
    }

}
