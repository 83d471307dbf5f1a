/*
 * Runs three per-frame entity update routines and two helpers, each working on the CpuContext
 * registers and a PSMemory view of memory, with the entity address arriving in A0. Each update
 * routine saves its callee-saved registers and RA to a stack frame, reads the halfword at entity
 * offset 44 as a step number, runs that step, and restores the registers before returning. Steps
 * hand off by writing a new value to offset 44, so a new step usually runs on the next call; the
 * spawn step is the exception and falls straight into the fade step. The particle and fire-breath
 * setup steps get a slot index through a function pointer read from a fixed word, then link the
 * entity to a 52-byte record through offsets 100 and 124, which later steps read back. The two
 * helpers rebuild four coordinate pairs from offsets 14 and 26, and steer an angle toward a target
 * that is re-aimed periodically.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

// NO4 Fish Head: particles, fire breath, death parts, and helpers.
public static partial class SoTN_no4 {

// ===========================================================================
//  Entity: Fish Head — particles
// ===========================================================================

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityFishheadParticles(CpuContext c, IMemory m)
{
    // The three flags replace shared exit blocks: each branch sets one, and the blocks below run
    // in the order update, fall, destroy, so a single call can move the entity and then destroy
    // it.
    bool update = false;
    bool fall = false;
    bool destroy = false;

    // addiu SP, SP, -24
    c.SP = c.SP - 24;

    // sw S0, 0x10(SP)
    {
        // S0 at SP+16 and RA at SP+20 are restored at the end, so the caller sees both unchanged.
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 16) + 0, (uint)(int)c.S0);
    }

    // or S0, A0, zero
    c.S0 = (uint)((int)(c.A0 | 0));

    // sw RA, 0x14(SP)
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 20) + 0, (uint)(int)c.RA);
    }

    // lhu V1, 0x2c(S0)
    {
        var mem = (PSMemory)(object)m;
        // Step values: 0 sets up, 1 moves and fades, 2 moves and animates. Any value of 3 or more
        // matches no branch and only restores registers.
        c.V1 = (uint)(ushort)mem.ReadU16((uint)((int)c.S0 + 44));
    }

    // addiu V0, zero, 1
    c.V0 = (uint)(0 + 1);

    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        update = true;
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)(0 + 2);
            fall = c.V1 == c.V0;
        }
        else if (c.V1 == 0)
        {
            // lui A0, 0x8018
            c.A0 = 2149056512u;

            // addiu A0, A0, 0x0c40
            c.A0 = (uint)((int)(c.A0 + 3136));

            // jal InitializeEntity
            c.RA = 2149420620;

            // InitializeEntity_no4 gets a fixed address in A0. S0 still holds the entity address.
            InitializeEntity_no4(c, m);

            // lhu V0, 0x30(S0)
            {
                var mem = (PSMemory)(object)m;
                // Offset 48 chooses the path. Zero requests a slot and fades in place. Nonzero
                // writes step 2, so the next call moves and animates without any slot.
                c.V0 = (uint)(ushort)mem.ReadU16((uint)((int)c.S0 + 48));
            }

            if (c.V0 == 0)
            {
                c.V0 = (uint)(0 + 2);
                c.A0 = (uint)(0 + 1);
                c.V0 = 2147745792u;
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = (uint)(int)mem.ReadU32(c.V0 - 14408);
                }
                c.A1 = (uint)(0 + 1);
                c.RA = 2149420668;
                // Dispatcher.Call jumps to whatever address the fixed word holds, with A0 = 1 and
                // A1 = 1 as arguments.
                Dispatcher.Call(c, m, c.V0);

                // Shifting left and then arithmetic right by 16 sign-extends the result's low
                // halfword. 0xFFFF becomes -1, which the check below treats as failure and
                // destroys the entity.
                c.V0 = (uint)(0 + (int)c.V0 << 16);
                c.A1 = (uint)((int)c.V0 >> 16);

                c.V0 = uint.MaxValue;
                if (c.A1 == c.V0)
                {
                    c.V0 = (uint)((int)c.A1 << 1);
                    destroy = true;
                }
                else
                {
                    // sll V0, A1, 1 ; addu V0, V0, A1 ; sll V0 2 ; addu V0 A1 ; sll V0 2
                    c.V0 = (uint)((int)c.A1 << 1);
                    // Scales the index by 52 using shifts and adds: n*2, plus n gives 3n, times 4
                    // gives 12n, plus n gives 13n, times 4 gives 52n. Index 3 gives 156 bytes past
                    // the table base.
                    c.V0 = (uint)((int)(c.V0 + c.A1));
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)((int)(c.V0 + c.A1));
                    c.V0 = (uint)((int)c.V0 << 2);

                    // lui V1, 0x8008
                    c.V1 = 2148007936u;

                    // addiu V1, V1, 0x6fec
                    c.V1 = (uint)((int)(c.V1 + 28652));

                    // addu A0, V0, V1
                    c.A0 = (uint)((int)(c.V0 + c.V1));

                    // lw V0, 0x34(S0)
                    {
                        var mem = (PSMemory)(object)m;
                        c.V0 = (uint)(int)mem.ReadU32((uint)((int)c.S0 + 52));
                    }

                    // lui V1, 0x80
                    c.V1 = (uint)(128 * 65536);

                    // sw A1, 0x64(S0)
                    {
                        var mem = (PSMemory)(object)m;
                        // Offset 100 keeps the index and offset 124 keeps the record address. Step
                        // 1 reads the record back through offset 124.
                        mem.WriteU32((uint)((int)c.S0 + 100), (uint)(int)c.A1);
                    }

                    // sw A0, 0x7c(S0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU32((uint)((int)c.S0 + 124), (uint)(int)c.A0);
                    }

                    // or V0, V0, V1
                    c.V0 = (uint)((int)(c.V0 | c.V1));

                    // sw V0, 0x34(S0)
                    {
                        var mem = (PSMemory)(object)m;
                        // ORs 0x800000 (128 shifted left 16) into the word at offset 52 and leaves
                        // its other bits as they were.
                        mem.WriteU32((uint)((int)c.S0 + 52), (uint)(int)c.V0);
                    }

                    // addiu V0, zero, 0x60
                    c.V0 = (uint)(0 + 96);

                    // sb V0, 0x04(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        // Record bytes 4, 5 and 6 start at 96, 64 and 192. Bytes 12 and 13 get 1.
                        mem.WriteU8((uint)((int)c.A0 + 4), (byte)c.V0);
                    }

                    // addiu V0, zero, 0x40
                    c.V0 = (uint)(0 + 64);

                    // sb V0, 0x05(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU8((uint)((int)c.A0 + 5), (byte)c.V0);
                    }

                    // addiu V0, zero, 0xc0
                    c.V0 = (uint)(0 + 192);

                    // sb V0, 0x06(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU8((uint)((int)c.A0 + 6), (byte)c.V0);
                    }

                    // addiu V0, zero, 1
                    c.V0 = (uint)(0 + 1);

                    // sb V0, 0x0d(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU8((uint)((int)c.A0 + 13), (byte)c.V0);
                    }

                    // sb V0, 0x0c(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU8((uint)((int)c.A0 + 12), (byte)c.V0);
                    }

                    // lhu V1, 0x24(S0)
                    {
                        var mem = (PSMemory)(object)m;
                        c.V1 = (uint)(ushort)mem.ReadU16((uint)((int)c.S0 + 36));
                    }

                    // addiu V0, zero, 0x33
                    c.V0 = (uint)(0 + 51);

                    // sh V0, 0x32(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        // Record offset 50 gets 51, and offset 38 copies the entity halfword at
                        // offset 36.
                        mem.WriteU16((uint)((int)c.A0 + 50), (ushort)c.V0);
                    }

                    // sh V1, 0x26(A0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU16((uint)((int)c.A0 + 38), (ushort)c.V1);
                    }

                    // jal Random
                    c.RA = 2149420796;

                    Random_no4(c, m);

                    // The random value times 128, minus 16384, goes to entity offset 8. A result
                    // of 128 gives 0, a result of 0 gives -16384, and larger results give positive
                    // values.
                    c.V0 = (uint)((int)c.V0 << 7);
                    c.V0 = (uint)((int)c.V0 - 16384);

                    // sw V0, 0x08(S0)
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU32((uint)((int)c.S0 + 8), (uint)(int)c.V0);
                    }

                    update = true;
                }
            }
            else
            {
                c.V0 = (uint)(0 + 2);

                // sh V0, 0x2c(S0)
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
                }
            }
        }
    }

    // The update block also runs on the setup call itself, because setup sets update directly.
    if (update)
    {
        // jal MoveEntity
        c.RA = 2149420816;

        MoveEntity_no4(c, m);

        // lw V1, 0x0c(S0) ; lui V0, 0xfffe ; slt V0, V0, V1
        {
            var mem = (PSMemory)(object)m;
            c.V1 = mem.ReadU32(c.S0 + 12);
        }
        // 0xFFFE0000 read as signed is -131072. While the word at offset 12 is above that value,
        // it is lowered by 1024 after each move.
        c.V0 = 4294836224u;
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A2 = (uint)(0 + 0);
        }
        else
        {
            c.A2 = (uint)(0 + 0);
            c.V0 = (uint)((int)c.V1 - 1024);
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU32(c.S0 + 12, c.V0);
            }
        }

        // lw A0, 0x7c(S0) ; lhu V0, 0x02(S0) ; addiu A1, zero, 0
        {
            var mem = (PSMemory)(object)m;
            // Copies entity halfwords 2 and 6 into record offsets 8 and 10, so after
            // MoveEntity_no4 the record follows the entity.
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.V0 = mem.ReadU16(c.S0 + 2);
        }
        c.A1 = (uint)(0 + 0);

        // sh V0, 0x08(A0) ; lhu V0, 0x06(S0) ; addiu V1, A0, 4 ; sh V0, 0x0a(A0)
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.A0 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
        }
        c.V1 = (uint)((int)c.A0 + 4);
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.A0 + 10, (ushort)c.V0);
        }

        // Walks record bytes 4, 5 and 6, with V1 starting at record+4 and A1 counting 0 to 2. Each
        // byte drops by 4 and is clamped at zero. A2 becomes 1 if any byte was at least 4 before
        // the subtraction.
        while (true) {
        Interrupts.Poll(c, m);
        {
            var mem = (PSMemory)(object)m;
            c.V0 = mem.ReadU8(c.V1);
        }
        c.V0 = (uint)((int)c.V0 - 4);
        // The byte is read unsigned, so a value from 0 to 3 gives -4 to -1 here and is stored as 0
        // rather than wrapping.
        if ((int)c.V0 < 0)
        {
            c.V0 = 0;
        }
        else
        {
            c.A2 = 1u;
        }

        // sb V0, 0(V1)
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU8(c.V1, (byte)c.V0);
        }
        c.A1 = (uint)((int)c.A1 + 1);
        c.V0 = (uint)((((int)c.A1 < 3)) ? 1 : 0);
        if (c.V0 == 0) break;
        c.V1 = (uint)((int)c.V1 + 1);
        }
        c.V1 = (uint)((int)c.V1 + 1);
        // Example, assuming nothing else changes the setup values: the 192 byte reaches 0 on the
        // 48th update. On the 49th, all three bytes are below 4, A2 stays 0, and the entity is
        // destroyed.
        destroy = c.A2 == 0;
    }

    // Step 2 applies the same move and floor as step 1. It then calls AnimateEntity_no4 with a
    // fixed table address in A0 and the entity in A1, and a zero result destroys the entity.
    if (fall)
    {
        c.RA = 2149420948;
        MoveEntity_no4(c, m);
        {
            var mem = (PSMemory)(object)m;
            c.V1 = mem.ReadU32(c.S0 + 12);
        }
        c.V0 = 4294836224u;
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)c.V1 - 1024);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 - 1024);
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU32(c.S0 + 12, c.V0);
            }
        }
        c.A0 = 2149056512u;
        c.A0 = (uint)((int)(c.A0 + 10124));
        c.A1 = (uint)(int)c.S0;
        c.RA = 2149420988;
        AnimateEntity_no4(c, m);
        destroy = c.V0 == 0;
    }

    if (destroy)
    {
        c.A0 = (uint)(int)c.S0;
        c.RA = 2149421004;
        // DestroyEntity_no4 receives the entity address in A0.
        DestroyEntity_no4(c, m);
    }

    // lw RA, 0x14(SP) ; lw S0, 0x10(SP) ; addiu SP, SP, 0x18 ; jr RA ; nop
    {
        var mem = (PSMemory)(object)m;
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
    }
    c.SP = c.SP + 24;
}

// ===========================================================================
//  Entity: Fish Head — fire breath attack
// ===========================================================================

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityFishheadFireBreath(CpuContext c, IMemory m)
{
    // Uses the same flag scheme as the particle routine. The spawn block also sets fade, so both
    // run in one call.
    bool animate = false;
    bool spawn = false;
    bool fade = false;
    bool destroy = false;

    // addiu SP, SP, -40
    c.SP = c.SP - 40;

    // sw S1, 0x14(SP)
    {
        // The 40-byte frame holds S0 through S3 and RA, and all of them are restored before
        // return.
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 20) + 0, (uint)(int)c.S1);
    }

    // or S1, A0, zero
    c.S1 = (uint)((int)(c.A0 | 0));

    // sw RA, 0x20(SP)
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 32) + 0, (uint)(int)c.RA);
    }

    // sw S3, 0x1c(SP)
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 28) + 0, (uint)(int)c.S3);
    }

    // sw S2, 0x18(SP)
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 24) + 0, (uint)(int)c.S2);
    }

    // sw S0, 0x10(SP)
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32((uint)(c.SP + 16) + 0, (uint)(int)c.S0);
    }

    // lhu V1, 0x2c(S1)
    {
        var mem = (PSMemory)(object)m;
        // Step values: 0 sets up, 1 animates, 2 spawns, 3 fades. Values of 4 or more do nothing.
        c.V1 = (uint)(ushort)mem.ReadU16((uint)((int)c.S1 + 44));
    }

    // addiu V0, zero, 1
    c.V0 = (uint)(0 + 1);

    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        animate = true;
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)(0 + 2);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(0 + 3);
                spawn = true;
            }
            else
            {
                c.V0 = (uint)(0 + 3);
                fade = c.V1 == c.V0;
            }
        }
        else if (c.V1 == 0)
        {
            // lui A0, 0x8018
            c.A0 = 2149056512u;

            // addiu A0, A0, 0x0c4c
            c.A0 = (uint)((int)(c.A0 + 3148));

            // jal InitializeEntity
            c.RA = 2149421136;

            InitializeEntity_no4(c, m);

            // addiu A0, zero, 4
            c.A0 = (uint)(0 + 4);

            // sh zero, 0x54(S1)
            {
                var mem = (PSMemory)(object)m;
                // Clears the halfword at offset 84 before the slot request.
                mem.WriteU16(c.S1 + 84, (ushort)0);
            }

            c.V0 = 2147745792u;
            {
                var mem = (PSMemory)(object)m;
                c.V0 = mem.ReadU32(c.V0 - 14408);
            }
            c.A1 = (uint)(0 + 16);
            c.RA = 2149421164;
            // Requests a slot through the same fixed function-pointer word as the particle
            // routine, this time with A0 = 4 and A1 = 16. A result of -1 after sign extension
            // destroys the entity.
            Dispatcher.Call(c, m, c.V0);

            // x = result << 16 >> 16 ; check -1
            c.V0 = (uint)((int)(0 + c.V0 << 16));
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = (uint)((int)c.A0 << 1);
                destroy = true;
            }
            else
            {
                // Applies the same 52-times index scaling as the particle routine. S0 then holds
                // the record for the rest of the call.
                c.V0 = (uint)((int)c.A0 << 1);
                c.V0 = (uint)((int)(c.V0 + c.A0));
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = (uint)((int)(c.V0 + c.A0));
                c.V0 = (uint)((int)c.V0 << 2);
                c.V1 = 2148007936u;
                c.V1 = (uint)((int)(c.V1 + 28652));
                c.S0 = (uint)((int)(c.V0 + c.V1));
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU32(c.S1 + 52);
                }
                c.V1 = (uint)(128 * 65536);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU32(c.S1 + 100, c.A0);
                    mem.WriteU32(c.S1 + 124, c.S0);
                }
                c.V0 = (uint)((int)(c.V0 | c.V1));
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU32(c.S1 + 52, c.V0);
                }
                // Record offset 26 gets 30, offset 14 gets 736, and offset 50 gets 2.
                c.V0 = (uint)(0 + 30);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                }
                c.V0 = (uint)(0 + 736);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 36);
                }
                c.V0 = (uint)(0 + 2);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                    // A0 and S2 take entity halfwords 2 and 6 as signed values. Offset 20 chooses
                    // whether the offsets below are subtracted or added.
                    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    c.S2 = (uint)(short)mem.ReadU16(c.S1 + 6);
                }

                // With offset 20 zero, record halfwords 8, 20, 32 and 44 become A0-52, A0, A0-64
                // and A0; otherwise they become A0+52, A0, A0+64 and A0. Example: A0 = 100 with
                // offset 20 zero gives 48, 100, 36 and 100.
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.A0 + 52);
                    c.V0 = (uint)((int)c.A0 - 52);
                    c.V1 = (uint)((int)c.A0 + 0);
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    }
                    c.V0 = (uint)((int)c.A0 - 64);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 + 52);
                    c.V1 = (uint)((int)c.A0 + 0);
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    }
                    c.V0 = (uint)((int)c.A0 + 64);
                }

                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                }

                // A0 = 1633 is the argument passed to PlaySfxPositional_no4 at the end of setup.
                c.A0 = (uint)(0 + 1633);  // 0x661
                // The paired halfwords at record offsets 10, 22, 34 and 46 become S2-48, S2-16,
                // S2+12 and S2+8, each stored as its low 16 bits.
                c.V0 = (uint)((int)c.S2 - 48);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S2 - 16);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S2 + 12);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S2 + 8);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                }
                c.V0 = (uint)(0 + 20);
                {
                    var mem = (PSMemory)(object)m;
                    // Entity bytes 70 and 71 get 20 and 16. Halfwords 16 and 18 get -32 and -8 in
                    // 16-bit two's complement.
                    mem.WriteU8(c.S1 + 70, (byte)c.V0);
                }
                c.V0 = (uint)(0 + 16);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S1 + 71, (byte)c.V0);
                }
                c.V0 = 4294967264u;  // -32
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                }
                c.V0 = 4294967288u;  // -8
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                }
                c.RA = 2149421404;
                PlaySfxPositional_no4(c, m);
                // Setup ends by running the animate block in the same call.
                animate = true;
            }
        }
    }

    if (animate)
    {
        {
            var mem = (PSMemory)(object)m;
            // Offset 156 holds an address. That address's halfword at offset 6, plus one, becomes
            // this entity's offset 6 on every animate call.
            c.V0 = mem.ReadU32(c.S1 + 156);
        }
        c.A0 = 2149056512u;
        c.A0 = (uint)((int)(c.A0 + 10140));
        {
            var mem = (PSMemory)(object)m;
            c.V0 = mem.ReadU16(c.V0 + 6);
        }
        c.A1 = (uint)(int)c.S1;
        c.V0 = (uint)((int)c.V0 + 1);
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
        }
        c.RA = 2149421436;
        AnimateEntity_no4(c, m);

        // A zero result from AnimateEntity_no4 clears offset 60 and advances the step. Any other
        // result copies per-frame table bytes into the record.
        if (c.V0 == 0)
        {
            {
                var mem = (PSMemory)(object)m;
                c.V0 = mem.ReadU16(c.S1 + 44);
                mem.WriteU16(c.S1 + 60, (ushort)0);
            }
            c.V0 = c.V0 + 1;
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
        }
        else
        {
            {
                var mem = (PSMemory)(object)m;
                // Offset 86, read signed and multiplied by 4, indexes a table of addresses. The
                // four bytes used sit at 16, 18, 20 and 22 past the chosen address.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
            }
            c.V0 = c.V0 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            {
                var mem = (PSMemory)(object)m;
                c.A0 = mem.ReadU32(c.At - 12840);
            }
            c.A0 = c.A0 + 16;
            {
                var mem = (PSMemory)(object)m;
                c.V0 = mem.ReadU8(c.A0);
                c.S0 = mem.ReadU32(c.S1 + 124);
            }
            // Subtracting 128 wraps within the byte. A result of 0 is replaced by 255 in both
            // record bytes 12 and 36. Example: table byte 200 stores 72 in both, and 128 stores
            // 255 in both.
            c.V0 = c.V0 - 128;
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V1 = mem.ReadU8(c.S0 + 12);
            }
            c.A0 = c.A0 + 2;
            if (c.V1 != 0)
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
            }
            else
            {
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                }
                c.V0 = 255;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                    mem.WriteU8(c.S0 + 12, (byte)c.V0);
                }
            }
            {
                var mem = (PSMemory)(object)m;
                c.V0 = mem.ReadU8(c.A0);
            }
            c.A0 = c.A0 + 2;
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                // The second table byte goes unchanged into record bytes 25 and 13.
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = mem.ReadU8(c.A0);
            }
            // The third table byte gets the same minus-128 and zero-to-255 handling, this time for
            // record bytes 24 and 48.
            c.V0 = c.V0 - 128;
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V1 = mem.ReadU8(c.S0 + 24);
            }
            c.A0 = c.A0 + 2;
            if (c.V1 != 0)
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
            }
            else
            {
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                }
                c.V0 = 255;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                }
            }
            {
                var mem = (PSMemory)(object)m;
                c.V0 = mem.ReadU8(c.A0);
                // The fourth table byte is copied into record bytes 49 and 37.
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
            }
        }
    }

    if (spawn)
    {
        {
            var mem = (PSMemory)(object)m;
            c.S0 = mem.ReadU32(c.S1 + 124);
        }
        // Walks the list starting at offset 124, following each node's word at offset 0 until it
        // reads zero, and resets every node. An empty list only sets the countdown and advances
        // the step.
        if (c.S0 != 0)
        {
            c.S3 = 1;
            do
            {
                Interrupts.Poll(c, m);
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 7, (byte)c.S3);
                    c.V0 = mem.ReadU16(c.S1 + 20);
                }
                // Nonzero entity offset 20 gives an offset of 16 to 47, computed as (r&31)+16.
                // Zero gives -16 to -47. The offset is added to entity halfword 2 to form node
                // offset 8.
                if (c.V0 != 0)
                {
                    c.RA = 2149421668;
                    Random_no4(c, m);
                    c.V0 = c.V0 & 31;
                    c.A0 = c.V0 + 16;
                }
                else
                {
                    c.RA = 2149421688;
                    Random_no4(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = 0u - c.V0;
                    c.A0 = c.V0 - 16;
                }
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU16(c.S1 + 2);
                }
                c.V0 = c.V0 + c.A0;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.S2 = (uint)(short)mem.ReadU16(c.S1 + 6);
                }
                c.RA = 2149421728;
                Random_no4(c, m);
                c.V1 = 224;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 4, (byte)c.V1);
                }
                // Node bytes 4, 5 and 6 restart at 224, 160 and 136, and bytes 7, 12 and 13 hold
                // 1.
                c.V1 = 136;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 6, (byte)c.V1);
                }
                c.V1 = 160;
                c.V0 = c.V0 & 31;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 12, (byte)c.S3);
                    mem.WriteU8(c.S0 + 13, (byte)c.S3);
                    mem.WriteU8(c.S0 + 5, (byte)c.V1);
                }
                // Node offset 10 is the entity's signed offset 6 minus (r&31) plus 8, so it lands
                // from 23 below to 8 above that value.
                c.V0 = c.S2 - c.V0;
                c.V0 = c.V0 + 8;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                }
                c.RA = 2149421780;
                Random_no4(c, m);
                c.V0 = c.V0 & 7;
                // Node byte 31 gets (r&7)+1, a divisor from 1 to 8 that the fade step uses.
                c.V0 = c.V0 + 1;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 31, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 36);
                }
                c.V0 = 51;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                // Node offset 38 is one more than entity offset 36.
                c.V1 = c.V1 + 1;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU16(c.S0 + 38, (ushort)c.V1);
                    c.S0 = mem.ReadU32(c.S0);
                }
            } while (c.S0 != 0);
        }
        {
            var mem = (PSMemory)(object)m;
            c.V0 = mem.ReadU16(c.S1 + 44);
        }
        c.V1 = 48;
        {
            var mem = (PSMemory)(object)m;
            // Offset 128 becomes a 48-call countdown. The step advances to 3, and the fade block
            // below also runs in this call.
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        }
        c.V0 = c.V0 + 1;
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        }
        fade = true;
    }

    // Counting the call inside spawn, the 48th fade call brings offset 128 from 48 to zero and
    // destroys the entity.
    if (fade)
    {
        {
            var mem = (PSMemory)(object)m;
            c.S0 = mem.ReadU32(c.S1 + 124);
        }
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU8(c.S0 + 31);
                }
                c.V1 = 2147745792u;
                {
                    var mem = (PSMemory)(object)m;
                    c.V1 = mem.ReadU32(c.V1 - 13928);
                }
                if (c.V0 != 0)
                {
                    // Divides a global word by node byte 31. Node offset 10 drops by 1 only when
                    // the remainder is zero, so a divisor of 1 lowers it every call and a divisor
                    // of 8 only when the word is a multiple of 8.
                    c.LO = c.V1 / c.V0;
                    c.HI = c.V1 % c.V0;
                }
                if (c.V0 == 0)
                {
                    Bios.Break(c, m);
                }
                c.V0 = c.HI;
                if (c.V0 == 0)
                {
                    {
                        var mem = (PSMemory)(object)m;
                        c.V0 = mem.ReadU16(c.S0 + 10);
                    }
                    c.V0 = c.V0 - 1;
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                    }
                }
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU8(c.S0 + 4);
                    c.V1 = mem.ReadU8(c.S0 + 6);
                }
                // Adding 254 to a byte subtracts 2 modulo 256, so 224 becomes 222. Node bytes 4, 5
                // and 6 each drop by 2 per call.
                c.V0 = c.V0 + 254;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S0 + 5);
                }
                c.V1 = c.V1 + 254;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 6, (byte)c.V1);
                }
                c.V0 = c.V0 + 254;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU8(c.S0 + 5, (byte)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                }
            } while (c.S0 != 0);
        }
        {
            var mem = (PSMemory)(object)m;
            c.V0 = mem.ReadU16(c.S1 + 128);
        }
        c.V0 = c.V0 - 1;
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        c.V0 = c.V0 << 16;
        // Only the low 16 bits of the countdown are tested.
        destroy = c.V0 == 0;
    }

    if (destroy)
    {
        c.A0 = (uint)(int)c.S1;
        c.RA = 2149422016;
        DestroyEntity_no4(c, m);
    }

    {
        var mem = (PSMemory)(object)m;
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
    }
    c.SP = c.SP + 40;
}

// ===========================================================================
//  Entity: Fish Head — death parts
// ===========================================================================

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityFishheadDeathParts(CpuContext c, IMemory m)
{
    c.SP = c.SP - 64;
    {
        var mem = (PSMemory)(object)m;
        // The 64-byte frame keeps S0 at SP+56 and RA at SP+60. SP+16 onward is an output buffer
        // for the call in step 2.
        mem.WriteU32(c.SP + 56, c.S0);
    }
    c.S0 = c.A0;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32(c.SP + 60, c.RA);
        // Step values: 0 sets up, 1 waits, 2 moves and tests, 3 waits and restarts. Values of 4 or
        // more do nothing.
        c.V1 = mem.ReadU16(c.S0 + 44);
    }
    c.V0 = 1;

    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        {
            var mem = (PSMemory)(object)m;
            c.V0 = mem.ReadU16(c.S0 + 128);
        }
        // Step 1 counts offset 128 down and advances to step 2 when its low 16 bits reach zero.
        c.V0 = c.V0 - 1;
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.S0 + 128, (ushort)c.V0);
        }
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            {
                var mem = (PSMemory)(object)m;
                c.V0 = mem.ReadU16(c.S0 + 44);
            }
            c.V0 = c.V0 + 1;
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                c.RA = 2149422236;
                MoveEntity_no4(c, m);
                c.A2 = c.SP + 16;
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                }
                // Adds 10240 to the word at offset 12 after every move in this step.
                c.V0 = c.V0 + 10240;
                // Offset 48 times 2 indexes a table of signed halfwords. The called function gets
                // entity halfword 6 plus that entry in A1, offset 2 in A0, SP+16 in A2 and 0 in
                // A3.
                c.V1 = c.V1 << 1;
                {
                    var mem = (PSMemory)(object)m;
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6);
                }
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                {
                    var mem = (PSMemory)(object)m;
                    c.A1 = (uint)(short)mem.ReadU16(c.At + 10216);
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                }
                c.A1 = c.V0 + c.A1;
                c.V0 = 2147745792u;
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                }
                c.A3 = 0;
                c.RA = 2149422304;
                Dispatcher.Call(c, m, c.V0);
                {
                    var mem = (PSMemory)(object)m;
                    c.V0 = mem.ReadU32(c.SP + 16);
                }
                // If bit 0 of the word written at SP+16 is set, offset 128 becomes 14, the
                // halfword at SP+40 is added to offset 6, and the step moves to 3. Otherwise step
                // 2 repeats on the next call.
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 14;
                }
                else
                {
                    c.V0 = 14;
                    {
                        var mem = (PSMemory)(object)m;
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                    }
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                    }
                }
            }
            else
            {
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    {
                        var mem = (PSMemory)(object)m;
                        c.V0 = mem.ReadU16(c.S0 + 128);
                    }
                    c.V0 = c.V0 - 1;
                    {
                        var mem = (PSMemory)(object)m;
                        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                    }
                    c.V0 = c.V0 << 16;
                    // When the step-3 countdown runs out, offset 40 gets a fixed word, offset 48
                    // becomes 2 and the step returns to 0. The next call therefore reruns setup
                    // with 2 as its parameter.
                    if (c.V0 == 0)
                    {
                        c.V0 = 2149384192u;
                        c.V0 = c.V0 - 868;
                        {
                            var mem = (PSMemory)(object)m;
                            mem.WriteU32(c.S0 + 40, c.V0);
                        }
                        c.V0 = 2;
                        {
                            var mem = (PSMemory)(object)m;
                            mem.WriteU16(c.S0 + 44, (ushort)0);
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        }
                    }
                }
            }
        }
        else if (c.V1 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3136;
            c.RA = 2149422148;
            InitializeEntity_no4(c, m);
            {
                var mem = (PSMemory)(object)m;
                // Setup derives two values from offset 48: offset 86 becomes that value plus 20,
                // and the step-1 countdown at offset 128 becomes that value plus 12. After a
                // restart with 2, offset 86 is 22 and step 1 lasts 14 calls.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = mem.ReadU16(c.S0 + 48);
                mem.WriteU16(c.S0 + 60, (ushort)0);
            }
            c.V0 = c.V0 + 20;
            c.V1 = c.V1 + 12;
            {
                var mem = (PSMemory)(object)m;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                mem.WriteU16(c.S0 + 128, (ushort)c.V1);
            }
        }
    }

    {
        var mem = (PSMemory)(object)m;
        c.RA = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
    }
    c.SP = c.SP + 64;
}

/// <summary>
/// Rebuilds four coordinate pairs at A0 from X = halfword 14 and Y = halfword 26, each minus a
/// global halfword, spreading them by amounts from byte 48 (b). The pairs at 8/10, 20/22, 32/34 and
/// 44/46 become (X, Y-(b&gt;&gt;2)-2), (X+(b&gt;&gt;4)+2, Y), (X-(b&gt;&gt;4)-2, Y) and (X,
/// Y+(b&gt;&gt;2)+2). Example: b = 32 gives spreads of 4 and 10.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801D9560(CpuContext c, IMemory m)
{
    {
        var mem = (PSMemory)(object)m;
        c.A1 = mem.ReadU8(c.A0 + 48);
        c.A3 = mem.ReadU8(c.A0 + 48);
        c.A2 = mem.ReadU8(c.A0 + 48);
        c.V1 = mem.ReadU16(c.A0 + 14);
        c.T0 = mem.ReadU8(c.A0 + 48);
    }
    c.V0 = 2147942400u;
    {
        var mem = (PSMemory)(object)m;
        c.V0 = mem.ReadU16(c.V0 + 12430);
    }
    c.T1 = 2147942400u;
    {
        var mem = (PSMemory)(object)m;
        c.T1 = mem.ReadU16(c.T1 + 12434);
    }
    c.A1 = c.A1 >> 4;
    c.A3 = c.A3 >> 4;
    c.A2 = c.A2 >> 2;
    c.T0 = c.T0 >> 2;
    // Results are stored as 16-bit halfwords, so they wrap rather than saturate.
    c.V1 = c.V1 - c.V0;
    c.V0 = c.V1;
    c.A1 = c.A1 + 2;
    c.A1 = c.V1 + c.A1;
    c.A3 = c.A3 + 2;
    c.V1 = c.V1 - c.A3;
    c.A2 = c.A2 + 2;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU16(c.A0 + 44, (ushort)c.V0);
        mem.WriteU16(c.A0 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 26);
    }
    c.T0 = c.T0 + 2;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU16(c.A0 + 20, (ushort)c.A1);
        mem.WriteU16(c.A0 + 32, (ushort)c.V1);
    }
    c.V0 = c.V0 - c.T1;
    c.V1 = c.V0;
    c.A2 = c.V0 - c.A2;
    c.V0 = c.V0 + c.T0;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU16(c.A0 + 34, (ushort)c.V1);
        mem.WriteU16(c.A0 + 22, (ushort)c.V1);
        mem.WriteU16(c.A0 + 10, (ushort)c.A2);
        mem.WriteU16(c.A0 + 46, (ushort)c.V0);
    }
}

/// <summary>
/// Steers the structure at A0. Every 32nd call re-aims the target angle at offset 136, and every
/// call turns the angle at offset 126 toward it, then adds eight times its cosine and sine to the
/// words at offsets 0 and 4.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801D95EC(CpuContext c, IMemory m)
{
    c.SP = c.SP - 32;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32(c.SP + 20, c.S1);
    }
    c.S1 = c.A0;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 134);
    }
    // The halfword at 134 counts calls. Re-aiming happens when its low 5 bits are zero before the
    // increment, which is at counts 0, 32, 64 and so on.
    c.V0 = c.V0 & 31;
    if (c.V0 != 0)
    {
        c.A0 = 64;
    }
    else
    {
        c.A0 = 64;
        c.RA = 2149422620;
        Random_no4(c, m);
        // (r&7)*2 selects one of eight halfword entries in each of two tables 16 bytes apart. The
        // entries are added as offsets to the target.
        c.V0 = c.V0 & 7;
        c.V0 = c.V0 << 1;
        {
            var mem = (PSMemory)(object)m;
            c.A0 = mem.ReadU16(c.S1 + 162);
            c.V1 = mem.ReadU16(c.S1 + 6);
        }
        c.A1 = 2147942400u;
        {
            var mem = (PSMemory)(object)m;
            c.A1 = mem.ReadU16(c.A1 + 12434);
        }
        // A0 becomes offset 162 minus offset 6 plus the first entry minus a global halfword. A1
        // becomes offset 160 minus offset 2 plus the second entry minus another global. Each is
        // sign-extended from 16 bits.
        c.A0 = c.A0 - c.V1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        {
            var mem = (PSMemory)(object)m;
            c.V1 = mem.ReadU16(c.At + 10384);
        }
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        {
            var mem = (PSMemory)(object)m;
            c.V0 = mem.ReadU16(c.At + 10400);
        }
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 16;
        {
            var mem = (PSMemory)(object)m;
            c.A1 = mem.ReadU16(c.S1 + 160);
            c.V1 = mem.ReadU16(c.S1 + 2);
        }
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 - c.V1;
        c.V1 = 2147942400u;
        {
            var mem = (PSMemory)(object)m;
            c.V1 = mem.ReadU16(c.V1 + 12430);
        }
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 - c.V1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149422728;
        // ratan2 takes A0 as its first argument and A1 as its second, and its result becomes the
        // target at offset 136.
        SoTN_main.ratan2(c, m);
        {
            var mem = (PSMemory)(object)m;
            mem.WriteU16(c.S1 + 136, (ushort)c.V0);
        }
        c.A0 = 64;
    }
    {
        var mem = (PSMemory)(object)m;
        c.A1 = mem.ReadU16(c.S1 + 126);
        c.V0 = mem.ReadU16(c.S1 + 134);
        c.A2 = mem.ReadU16(c.S1 + 136);
    }
    c.V0 = c.V0 + 1;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU16(c.S1 + 134, (ushort)c.V0);
    }
    c.RA = 2149422760;
    // GetNormalizedAngle_no4 receives 64 in A0, the current angle in A1 and the target in A2. Its
    // result replaces offset 126 and, sign-extended, feeds both rcos and rsin.
    GetNormalizedAngle_no4(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU16(c.S1 + 126, (ushort)c.V0);
    }
    c.RA = 2149422780;
    SoTN_main.rcos(c, m);
    // S0 keeps the angle across the rcos call so that A0 can be reloaded for rsin.
    c.A0 = c.S0;
    {
        var mem = (PSMemory)(object)m;
        c.V1 = mem.ReadU32(c.S1);
    }
    c.V0 = c.V0 << 3;
    c.V0 = c.V0 + c.V1;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32(c.S1, c.V0);
    }
    c.RA = 2149422804;
    SoTN_main.rsin(c, m);
    {
        var mem = (PSMemory)(object)m;
        c.V1 = mem.ReadU32(c.S1 + 4);
    }
    c.V0 = c.V0 << 3;
    c.V0 = c.V0 + c.V1;
    {
        var mem = (PSMemory)(object)m;
        mem.WriteU32(c.S1 + 4, c.V0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
    }
    c.SP = c.SP + 32;
}

}  // static class SoTN_no4
