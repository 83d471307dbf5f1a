/*
 * Three per-call state machines run on a CPU register context and memory: each reads a state
 * counter, writes starting values on the first pass, steps fields by fixed amounts on later
 * passes, and hands off once a signed field crosses a threshold or an animation helper returns
 * zero. func_801DBEE8 and func_801DC690 take in A0 an object whose first word points to a linked
 * record holding the state byte at 36 and most changing fields; func_801DC398 keeps its state in
 * its own halfword at 44. All three read a pointer from one fixed global address, and its halfword
 * at 20 flips the sign of several values. The two larger routines may request child entities
 * through TE5_AllocEntity, pass each child to one fixed-address routine and a create helper, then
 * copy fields from the parent. Each routine saves RA and the saved registers it uses on the stack
 * and restores them on its single exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Driven by the state byte at 36 of the record that the object's first word points to.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DBEE8(CpuContext c, IMemory m)
    {
        // The memory must be a PSMemory; any other IMemory makes this cast throw
        // InvalidCastException before any register changes.
        var mem = (PSMemory)m;
        // Opens a 32-byte frame; S1, S0 and RA are stored because this routine overwrites S0 and
        // S1 and its nested calls replace RA, and block_3 reloads all three.
        c.SP -= 32;
        mem.WriteU32(c.SP + 20u, c.S1);
        // S1 is a saved register, so it still holds the object after each helper call, while A0 is
        // reused for arguments.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // State byte: 0 sets up, 1 advances, 2 waits on the animation, any other value returns at
        // once.
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU8(c.V0 + 36u);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            // State 1 falls through past the else block to the update code; this comparison result
            // is not used there.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 26;
                // Only state 0 reaches the setup below, with V0 still 26, the value stored at the
                // object's halfword 26.
                if (c.V1 != 0u)
                {
                    goto block_3;
                }
            }
            else
            {
                // For values of 2 or more, exactly 2 jumps to block_2 and anything else leaves
                // unchanged.
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto block_3;
                }
                goto block_2;
            }
            c.V1 = mem.ReadU32(c.S1);
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 368;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 160;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            // Truncated to 16 bits this is -1664 as a signed halfword, the starting value the
            // update step compares.
            c.V0 = 4294965632u;
            mem.WriteU16(c.V1 + 24u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 20;
            mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 16;
            mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
            // A1 becomes a pointer read from a fixed global address; its halfwords at 2, 6, 20 and
            // 36 seed fields below.
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 + unchecked((uint)-15764));
            c.V1 = mem.ReadU16(c.A1 + 36u);
            c.V0 = 55;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 32;
            mem.WriteU16(c.V1 + 48u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A1 + 6u);
            c.V1 = mem.ReadU32(c.S1);
            // Linked halfword 10 is the global's halfword 6 minus 2, wrapping to 16 bits.
            c.V0 = c.V0 - 2u;
            mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A1 + 20u);
            // Global halfword 20 picks a mirrored setup: nonzero gives global halfword 2 plus 29,
            // halfword 26 = 512 and word 288768 (262144 | 26624); zero gives minus 29, 3584 and
            // -288768 (4294639616 | 38912 read signed).
            if (c.V0 == 0)
            {
                c.A0 = 262144;
            }
            else
            {
                c.A0 = 262144;
                c.V0 = mem.ReadU16(c.A1 + 2u);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 29u;
                mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 512;
                mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1);
                c.A0 = c.A0 | 26624;
                goto block_4;
            }
            c.A0 = 4294639616u;
            c.V0 = mem.ReadU16(c.A1 + 2u);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = c.V0 - 29u;
            mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 3584;
            mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.A0 = c.A0 | 38912;
        // V0 holds the linked record in both branches, so the chosen ±288768 goes to its word at
        // 12.
        block_4: ;
            mem.WriteU32(c.V0 + 12u, c.A0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.V1 + 40u);
            // Linked byte 40 selects the word at 16: 12288 when nonzero, otherwise -24576
            // (4294942720 read signed).
            if (c.V0 != 0u)
            {
                c.V0 = 12288;
            }
            else
            {
                c.V0 = 12288;
                c.V0 = 4294942720u;
            }
            mem.WriteU32(c.V1 + 16u, c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.V1 + 40u);
            // For byte 40 values of 2 or more, byte 42 drops from 160 to 124 and halfword 18 is
            // cleared; 0 and 1 keep 160.
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V0 = 124;
                mem.WriteU8(c.V1 + 42u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S1);
                mem.WriteU16(c.V0 + 18u, (ushort)0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 1;
            }
            // Both paths arrive with V0 = 1 and V1 = the linked record, so the state becomes 1 and
            // the next call runs the update.
            mem.WriteU8(c.V1 + 36u, (byte)c.V0);
            goto block_3;
        }
        // State 1: TE5_UnkPrimHelper gets the object, then TE5_UpdateAnimation gets a fixed table
        // address and the object; its result is not checked on this path.
        c.A0 = c.S1;
        c.RA = 2149433472u;
        TE5_UnkPrimHelper(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11400;
        c.A1 = c.S1;
        c.RA = 2149433488u;
        TE5_UpdateAnimation(c, m);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU32(c.V1 + 16u);
        // Per-call steps on the linked record: word 16 minus 5120, byte 42 minus 4 (adding 252
        // wraps in 8 bits, so 160 becomes 156), halfword 24 plus 176, halfword 48 plus 24.
        c.V0 = c.V0 - 5120u;
        mem.WriteU32(c.V1 + 16u, c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU8(c.V1 + 42u);
        c.V0 = c.V0 + 252u;
        mem.WriteU8(c.V1 + 42u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V1 + 24u);
        c.V0 = c.V0 + 176u;
        mem.WriteU16(c.V1 + 24u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V1 + 48u);
        c.V0 = c.V0 + 24u;
        mem.WriteU16(c.V1 + 48u, (ushort)c.V0);
        c.A0 = mem.ReadU32(c.S1);
        // Halfword 24 is read signed against -127; from the -1664 set up, and with no other
        // writer, it is -256 after eight updates and -80 after the ninth, so the block below runs
        // on the ninth.
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 24u);
        c.V0 = (uint)((int)c.V0 < -127 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + unchecked((uint)-15764));
            c.V0 = mem.ReadU16(c.V0 + 20u);
            // Mirrored by global halfword 20: nonzero subtracts 256 from halfword 26 and stores
            // 72192 (65536 | 6656) at word 12; zero adds 256 and stores -72192 (4294836224 | 58880
            // read signed).
            if (c.V0 == 0)
            {
                c.V1 = 65536;
            }
            else
            {
                c.V1 = 65536;
                c.V0 = mem.ReadU16(c.A0 + 26u);
                c.V0 = c.V0 - 256u;
                mem.WriteU16(c.A0 + 26u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = c.V1 | 6656;
                goto block_6;
            }
            c.V0 = mem.ReadU16(c.A0 + 26u);
            c.V1 = 4294836224u;
            c.V0 = c.V0 + 256u;
            mem.WriteU16(c.A0 + 26u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V1 | 58880u;
        block_6: ;
            mem.WriteU32(c.V0 + 12u, c.V1);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 4294901760u;
            mem.WriteU32(c.V1 + 16u, c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = 16;
            mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            // Clears the object's own bytes 19 and 31, then increments the state byte from 1 to 2
            // so later calls take block_2.
            mem.WriteU8(c.S1 + 19u, (byte)0);
            mem.WriteU8(c.S1 + 31u, (byte)0);
            c.V0 = mem.ReadU8(c.V1 + 36u);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.V1 + 36u, (byte)c.V0);
        }
        // Spawning runs on every state-1 call, whether or not the transition above happened; byte
        // 40 equal to 3 plus an odd Random_te5 result requests a child.
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU8(c.V0 + 40u);
        c.V0 = 3;
        if (c.V1 == c.V0)
        {
            c.RA = 2149433780u;
            Random_te5(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                // TE5_AllocEntity gets a fixed start address and that address plus 6016; a zero
                // result means no child and the spawn is skipped.
                c.A0 = 2148007936u;
                c.A0 = c.A0 + unchecked((uint)-11512);
                c.A1 = c.A0 + 6016u;
                c.RA = 2149433808u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149433828u;
                    // The child goes in A0 to a fixed-address routine through the dispatcher, then
                    // TE5_CreateEntityFromCurrentEntity gets 66 and the child.
                    Call(c, m, 2149324528u);
                    c.A0 = 66;
                    c.A1 = c.S0;
                    c.RA = 2149433840u;
                    TE5_CreateEntityFromCurrentEntity(c, m);
                    // Copies onto the child: halfword 2 from linked 20, halfword 6 from linked 10,
                    // halfword 20 from the global's 20, halfword 48 from byte 40 widened, and
                    // halfwords 26 and 28 both from linked 48.
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 20u);
                    mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + unchecked((uint)-15764));
                    c.V0 = mem.ReadU16(c.V0 + 10u);
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 20u);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU8(c.V0 + 40u);
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 48u);
                    mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = mem.ReadU16(c.V0 + 48u);
                    mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                }
            }
        }
        // With byte 40 equal to 0, a second spawn is tried when the Random_te5 result is a
        // multiple of 3.
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU8(c.V0 + 40u);
        if (c.V0 != 0u)
        {
            goto block_3;
        }
        c.RA = 2149433988u;
        Random_te5(c, m);
        c.V1 = 1431633920u;
        c.V1 = c.V1 | 21846;
        // After the OR the constant is 1431655766; the high word of the signed product, minus the
        // sign bit (-1 for negatives), is the quotient by 3 rounded toward zero. Example: 9 gives
        // 3, and 3*3 = 9, so it spawns; 7 gives 2, 6 ≠ 7, so it returns; -7 gives -3, corrected to
        // -2.
        long product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = (uint)((int)c.V0 >> 31);
        c.A0 = c.HI;
        c.A0 = c.A0 - c.V1;
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        // V1 is the quotient times 3 (shift left by one plus itself), so only an exact multiple
        // matches.
        if (c.V0 != c.V1)
        {
            goto block_3;
        }
        c.A0 = 2148007936u;
        c.A0 = c.A0 + unchecked((uint)-11512);
        c.A1 = c.A0 + 6016u;
        c.RA = 2149434044u;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            goto block_3;
        }
        c.A0 = c.S0;
        c.RA = 2149434064u;
        Call(c, m, 2149324528u);
        c.A0 = 66;
        c.A1 = c.S0;
        c.RA = 2149434076u;
        TE5_CreateEntityFromCurrentEntity(c, m);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V0 + 20u);
        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V0 + 10u);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 + unchecked((uint)-15764));
        // Same copies as the first spawn, except the child's halfword 6 is linked halfword 10 plus
        // 4.
        c.V0 = c.V0 + 4u;
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 20u);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU8(c.V0 + 40u);
        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V0 + 48u);
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.V0 + 48u);
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        goto block_3;
    block_2: ;
        // State 2: the same helper pair runs with a table address 16 bytes past the state-1 one; a
        // zero TE5_UpdateAnimation result resets the state byte to 0 and calls func_801DD650 with
        // the object, any other result stays in state 2.
        c.A0 = c.S1;
        c.RA = 2149434204u;
        TE5_UnkPrimHelper(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11416;
        c.A1 = c.S1;
        c.RA = 2149434220u;
        TE5_UpdateAnimation(c, m);
        if (c.V0 != 0u)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S1);
            mem.WriteU8(c.V0 + 36u, (byte)0);
            c.RA = 2149434240u;
            func_801DD650(c, m);
        }
    block_3: ;
        // Single exit: restores RA, S1 and S0 and pops the 32 bytes, matching the prologue.
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Same three-state pattern as above, but the state is the object's own halfword at 44 and
    /// every field lives on the object, with no linked record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DC398(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // State 0 runs setup, 1 updates, 2 goes to block_1, anything else returns.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto block_5;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto block_5;
                }
                goto block_1;
            }
            // Setup starts with TE5_InitializeEntity given a fixed table address; the writes below
            // follow it, so they take effect after whatever it stores.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1916;
            c.RA = 2149434360u;
            TE5_InitializeEntity(c, m);
            c.V0 = 2;
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 2;
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 3584;
            mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 25u);
            c.V1 = 32;
            mem.WriteU16(c.S1 + 28u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 26u, (ushort)c.V1);
            // ORs 15 into byte 25 and 48 into byte 24, keeping the bits already set.
            c.V0 = c.V0 | 15;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 24u);
            c.V1 = mem.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 | 48;
            // The object's own halfword 20, not the global's, picks 288768 or -288768 for the word
            // at 8, the same pair as the routine above.
            if (c.V1 == 0)
            {
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 262144;
                c.V0 = c.V0 | 26624;
                goto block_8;
            }
            c.V0 = 4294639616u;
            c.V0 = c.V0 | 38912;
        block_8: ;
            mem.WriteU32(c.S1 + 8u, c.V0);
            // Halfword 48 picks the word at 12: 12288 when nonzero, else -24576; values 0 and 1
            // keep it and keep byte 108 at 128.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u)
            {
                c.V0 = 12288;
            }
            else
            {
                c.V0 = 12288;
                c.V0 = 4294942720u;
            }
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 124;
                goto block_5;
            }
            // For 2 or more, byte 108 becomes 124 and word 12 is cleared; exactly 3 also sets
            // halfword 66 to 32769, 64 to 4 and 60 to 1.
            c.V0 = 124;
            c.V1 = mem.ReadU16(c.S1 + 48u);
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 3;
            if (c.V1 != c.V0)
            {
                mem.WriteU32(c.S1 + 12u, (uint)0);
                goto block_5;
            }
            mem.WriteU32(c.S1 + 12u, (uint)0);
            c.V0 = 32769;
            mem.WriteU16(c.S1 + 66u, (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU16(c.S1 + 64u, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
            goto block_5;
        }
        // State 1: TE5_AnimateEntity with a fixed table address and the object, then
        // func_801C1AA4.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11316;
        c.A1 = c.S1;
        c.RA = 2149434580u;
        TE5_AnimateEntity(c, m);
        c.RA = 2149434588u;
        func_801C1AA4(c, m);
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.A0 = mem.ReadU16(c.S1 + 26u);
        // Per update: word 12 minus 5120, halfword 26 plus 24 with the same value copied to 28,
        // byte 108 minus 5 (adding 251 wraps; 128 becomes 123).
        c.V0 = c.V0 - 5120u;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = mem.ReadU8(c.S1 + 108u);
        c.A0 = c.A0 + 24u;
        mem.WriteU16(c.S1 + 26u, (ushort)c.A0);
        // Halfword 26 is read back signed against 241; from the setup value 32 with no other
        // writer it is 224 after eight updates and 248 after the ninth, when the block below runs.
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26u);
        mem.WriteU16(c.S1 + 28u, (ushort)c.A0);
        c.V0 = c.V0 + 251u;
        c.V1 = (uint)((int)c.V1 < 241 ? 1 : 0);
        if (c.V1 != 0u)
        {
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
        }
        else
        {
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 8u);
            // Divides word 8 by 4 rounding toward zero: negatives get 3 added before the
            // arithmetic shift, so -288768 becomes -72192 and -7 becomes -1 rather than -2.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 3u;
            }
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)((int)c.V0 >> 2);
            mem.WriteU32(c.S1 + 8u, c.V0);
            // Clears halfwords 80 and 82 and advances the state at 44 from 1 to 2.
            mem.WriteU16(c.S1 + 80u, (ushort)0);
            mem.WriteU16(c.S1 + 82u, (ushort)0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
        }
        // Spawns here use TE5_CreateEntityFromEntity with 66, this object and the child, then copy
        // halfwords 20, 48, 26 and 28 straight across; halfword 48 equal to 3 needs an odd random
        // value.
        c.V1 = mem.ReadU16(c.S1 + 48u);
        c.V0 = 3;
        if (c.V1 == c.V0)
        {
            c.RA = 2149434712u;
            Random_te5(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.A0 = 2148007936u;
                c.A0 = c.A0 + unchecked((uint)-11512);
                c.A1 = c.A0 + 6016u;
                c.RA = 2149434740u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149434760u;
                    Call(c, m, 2149324528u);
                    c.A0 = 66;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149434776u;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 26u);
                    mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 28u);
                    mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                }
            }
        }
        // With halfword 48 equal to 0, a child is requested whenever any of the random value's low
        // three bits is set, 7 of the 8 patterns.
        c.V0 = mem.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u)
        {
            goto block_5;
        }
        c.RA = 2149434848u;
        Random_te5(c, m);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u)
        {
            goto block_5;
        }
        c.A0 = 2148007936u;
        c.A0 = c.A0 + unchecked((uint)-11512);
        c.A1 = c.A0 + 6016u;
        c.RA = 2149434876u;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            goto block_5;
        }
        c.A0 = c.S0;
        c.RA = 2149434896u;
        Call(c, m, 2149324528u);
        c.A0 = 66;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149434912u;
        TE5_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 20u);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48u);
        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 26u);
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 28u);
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        goto block_5;
    // State 2: func_801C1AA4 runs before TE5_AnimateEntity, the reverse of state 1, with a table
    // address 12 bytes further on; a zero result passes the object to the same fixed-address
    // routine each spawned child is given.
    block_1: ;
        c.RA = 2149434968u;
        func_801C1AA4(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11328;
        c.A1 = c.S1;
        c.RA = 2149434984u;
        TE5_AnimateEntity(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            c.RA = 2149435000u;
            Call(c, m, 2149324528u);
        }
    block_5: ;
        // Restores RA, S1 and S0 and releases the 32-byte frame on the one exit.
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Two-state routine on the same linked-record layout as the first, with S0 holding the object
    /// and a 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DC690(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU32(c.S0);
        // Linked byte 36: 0 sets up, 1 jumps to block_2, other values return.
        c.V1 = mem.ReadU8(c.V0 + 36u);
        if (c.V1 == 0u)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto block_3;
            }
            goto block_2;
        }
        // Setup: object halfwords 26 and 14 get 26 and 368, linked byte 42 gets 128, linked
        // halfwords 24 and 26 are cleared and 28 and 30 get 16.
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 26;
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 368;
        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = 128;
        mem.WriteU8(c.V1 + 42u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0 + 24u, (ushort)0);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = 16;
        mem.WriteU16(c.V0 + 28u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0 + 30u, (ushort)c.V1);
        // ORs 16 into the object's byte 43, keeping its other bits.
        c.V0 = mem.ReadU8(c.S0 + 43u);
        c.V0 = c.V0 | 16;
        mem.WriteU8(c.S0 + 43u, (byte)c.V0);
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU32(c.A1 + unchecked((uint)-15764));
        c.A0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.A1 + 36u);
        c.V0 = 55;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
        mem.WriteU16(c.A0 + 26u, (ushort)0);
        // Global halfword 20 nonzero stores 65536 at linked word 12; zero stores -65536
        // (4294901760 read signed).
        c.V0 = mem.ReadU16(c.A1 + 20u);
        if (c.V0 == 0)
        {
            c.V0 = 65536;
        }
        else
        {
            c.V0 = 65536;
            c.V1 = mem.ReadU32(c.S0);
            mem.WriteU32(c.V1 + 12u, c.V0);
            goto block_1;
        }
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 4294901760u;
        mem.WriteU32(c.V1 + 12u, c.V0);
    block_1: ;
        c.V1 = mem.ReadU32(c.S0);
        // Not mirrored: byte 40 nonzero gives 32768, zero gives -65536 for the word at 16.
        c.V0 = mem.ReadU8(c.V1 + 40u);
        if (c.V0 != 0u)
        {
            c.V0 = 32768;
        }
        else
        {
            c.V0 = 32768;
            c.V0 = 4294901760u;
        }
        mem.WriteU32(c.V1 + 16u, c.V0);
        c.V1 = mem.ReadU32(c.S0);
        // The state becomes 1, so the next call runs block_2.
        c.V0 = 1;
        mem.WriteU8(c.V1 + 36u, (byte)c.V0);
        goto block_3;
    block_2: ;
        // State 1: TE5_UnkPrimHelper, then word 16 drops by 4096 each call.
        c.A0 = c.S0;
        c.RA = 2149435288u;
        TE5_UnkPrimHelper(c, m);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU32(c.V1 + 16u);
        c.V0 = c.V0 - 4096u;
        mem.WriteU32(c.V1 + 16u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + unchecked((uint)-15764));
        // Global halfword 20 sets the sign of the 8192 step on word 12, and linked byte 40 the
        // sign of the 64 step on halfword 26; nonzero subtracts in both.
        c.V0 = mem.ReadU16(c.V0 + 20u);
        if (c.V0 != 0u)
        {
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            c.V0 = c.V0 - 8192u;
        }
        else
        {
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            c.V0 = c.V0 + 8192u;
        }
        mem.WriteU32(c.V1 + 12u, c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V1 + 40u);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU16(c.V1 + 26u);
            c.V0 = c.V0 - 64u;
        }
        else
        {
            c.V0 = mem.ReadU16(c.V1 + 26u);
            c.V0 = c.V0 + 64u;
        }
        mem.WriteU16(c.V1 + 26u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1 + 32u);
        // Halfword 32 drops by 160 and byte 42 by 6 (adding 250 wraps; 128 becomes 122).
        c.V0 = c.V0 - 160u;
        mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V1 + 42u);
        c.V0 = c.V0 + 250u;
        mem.WriteU8(c.V1 + 42u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        // Once halfword 32, read signed, goes below zero, func_801DD650 receives the object; the
        // state byte stays 1 here, so later calls keep stepping unless that routine changes it.
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
        if ((int)c.V0 < 0)
        {
            c.A0 = c.S0;
            c.RA = 2149435516u;
            func_801DD650(c, m);
        }
    block_3: ;
        // Restores RA and S0 and releases the 24-byte frame.
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24;
        return;
    }
}
