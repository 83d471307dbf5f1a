using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_bo4(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless the memory passed in is a PSMemory.
            var mem = (PSMemory)m;
            // ADDIU $sp,$sp,-24
            c.SP = c.SP - 24u;
            // SW $s0,16($sp)
            mem.WriteU32(c.SP + 16u, c.S0);
            // ADDU $s0,$a0,$0
            c.S0 = c.A0;
            // LUI $v0,32772
            c.V0 = 2147745792u;
            // LW $v0,-14372($v0)
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            // SW $ra,20($sp)
            mem.WriteU32(c.SP + 20u, c.RA);
            // ADDIU $a0,$0,1660
            c.A0 = 1660u;
            // RA is set before every dispatched call to the address the jump-and-link would leave.
            c.RA = 2149299680u;
            // Indirect call through the pointer just loaded, with a0 = 1660.
            Dispatcher.Call(c, m, c.V0);
            // LUI $v1,32777
            c.V1 = 2148073472u;
            // ADDIU $v1,$v1,31740
            c.V1 = c.V1 + 31740u;
            // ANDI $s0,$s0,65535
            c.S0 = c.S0 & 65535u;
            // SLL $s0,$s0,1
            c.S0 = c.S0 << 1;
            // LHU $a0,0($v1)
            c.A0 = mem.ReadU16(c.V1);
            // LUI $at,32792
            c.At = 2149056512u;
            // ADDU $at,$at,$s0
            c.At = c.At + c.S0;
            // LHU $v0,3556($at)
            c.V0 = mem.ReadU16(c.At + 3556u);
            // LUI $s0,32775
            c.S0 = 2147942400u;
            // ADDIU $s0,$s0,13272
            c.S0 = c.S0 + 13272u;
            // SW $v0,0($v1)
            mem.WriteU32(c.V1, c.V0);
            // ANDI $v1,$a0,65535
            c.V1 = c.A0 & 65535u;
            // v0 is the new id from the halfword table at 3556, indexed by the argument times two
            // (argument 5 reads 3566). It is stored with SW, a full word, so the two bytes after
            // the current id are cleared too. v1 holds the previous id. Both arms shift v1,
            // because that instruction sits in the branch delay slot and runs on either path.
            if (c.V1 != c.V0)
            {
                // SLL $v0,$v1,1
                c.V0 = c.V1 << 1;
            }
            else
            {
                // SLL $v0,$v1,1
                c.V0 = c.V1 << 1;
                // ADDIU $a0,$0,1
                c.A0 = 1u;
                // LUI $v1,32775
                c.V1 = 2147942400u;
                // LW $v1,-15432($v1)
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                // ADDIU $v0,$0,16
                c.V0 = 16u;
                // Skips the second table read. a0 = 1 sends a repeat pickup of the same id down
                // the non-zero arm at L0, so it is never removed.
                goto L0;
            }
            // LUI $at,32792
            c.At = 2149056512u;
            // ADDU $at,$at,$v0
            c.At = c.At + c.V0;
            // LHU $a0,3604($at)
            c.A0 = mem.ReadU16(c.At + 3604u);
            // LUI $v1,32775
            c.V1 = 2147942400u;
            // LW $v1,-15432($v1)
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            // ADDIU $v0,$0,96
            c.V0 = 96u;
        // A zero from the second table means nothing is dropped: only byte +109 is written and the
        // object is removed. Otherwise the object becomes the dropped item and is kept.
        L0:
            if (c.A0 == 0u)
            {
                // SB $v0,109($v1)
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
            }
            else
            {
                // SB $v0,109($v1)
                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                // LUI $v1,32775
                c.V1 = 2147942400u;
                // LW $v1,-15432($v1)
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                // SH $a0,48($v1)
                mem.WriteU16(c.V1 + 48u, (ushort)c.A0);
                // LHU $v0,6($s0)
                c.V0 = mem.ReadU16(c.S0 + 6u);
                // ADDIU $a0,$0,7
                c.A0 = 7u;
                // ADDIU $v0,$v0,12
                c.V0 = c.V0 + 12u;
                // SH $v0,6($v1)
                mem.WriteU16(c.V1 + 6u, (ushort)c.V0);
                // JAL SetStep
                c.RA = 2149299824u;
                // SetStep need not preserve argument or v registers, so the entity pointer is
                // loaded again afterwards.
                SetStep_bo4(c, m);
                // LUI $v0,65533
                c.V0 = 4294770688u;
                // LUI $a0,32775
                c.A0 = 2147942400u;
                // LW $a0,-15432($a0)
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                // ORI $v0,$v0,32768
                c.V0 = c.V0 | 32768u;
                // SW $v0,12($a0)
                mem.WriteU32(c.A0 + 12u, c.V0);
                // ADDIU $v0,$0,5
                c.V0 = 5u;
                // SH $0,86($a0)
                mem.WriteU16(c.A0 + 86u, (ushort)0u);
                // SH $v0,138($a0)
                mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
                // LHU $v1,20($s0)
                c.V1 = mem.ReadU16(c.S0 + 20u);
                // ADDIU $v0,$0,1
                c.V0 = 1u;
                // +12 got 0xFFFD8000 (LUI 65533, ORI 32768), signed -163840. Field +20 of the
                // record at s0 sets the sign of +8: 1 gives 131072, anything else 0xFFFE0000,
                // which is -131072.
                if (c.V1 == c.V0)
                {
                    // LUI $v0,65534
                    c.V0 = 4294836224u;
                }
                else
                {
                    // LUI $v0,65534
                    c.V0 = 4294836224u;
                    // SW $v0,8($a0)
                    mem.WriteU32(c.A0 + 8u, c.V0);
                    // Skips the removal call so the reused object stays.
                    goto L1;
                }
                // LUI $v0,2
                c.V0 = 131072u;
                // SW $v0,8($a0)
                mem.WriteU32(c.A0 + 8u, c.V0);
                // Skips the removal call so the reused object stays.
                goto L1;
            }
            // LUI $a0,32775
            c.A0 = 2147942400u;
            // LW $a0,-15432($a0)
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149299908u;
            // Reached only when the table gave 0. Every handler ends with this call on the entity
            // pointer, and it is all of CollectDummy.
            Dispatcher.Call(c, m, 2149293524u);
        // s0 is callee-saved and was reused as an index and as a fixed base, so it must be
        // restored.
        L1:
            // LW $ra,20($sp)
            c.RA = mem.ReadU32(c.SP + 20u);
            // LW $s0,16($sp)
            c.S0 = mem.ReadU32(c.SP + 16u);
            // ADDIU $sp,$sp,24
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_bo4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // LUI $v0,32772
            c.V0 = 2147745792u;
            // LW $v0,-13920($v0)
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            // ADDIU $sp,$sp,-24
            c.SP = c.SP - 24u;
            // Zero flag: the call with a0 = 5, a1 = 16384 runs. Non-zero: 30 hearts are added,
            // capped at the maximum. The RA save appears in both arms as the delay slot.
            if (c.V0 == 0u)
            {
                // SW $ra,16($sp)
                mem.WriteU32(c.SP + 16u, c.RA);
            }
            else
            {
                // SW $ra,16($sp)
                mem.WriteU32(c.SP + 16u, c.RA);
                // LUI $v0,32772
                c.V0 = 2147745792u;
                // LW $v0,-14372($v0)
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                // ADDIU $a0,$0,1658
                c.A0 = 1658u;
                c.RA = 2149299968u;
                Dispatcher.Call(c, m, c.V0);
                // LUI $v1,32777
                c.V1 = 2148073472u;
                // ADDIU $v1,$v1,31656
                c.V1 = c.V1 + 31656u;
                // LW $v0,0($v1)
                c.V0 = mem.ReadU32(c.V1);
                // LUI $a0,32777
                c.A0 = 2148073472u;
                // LW $a0,31660($a0)
                c.A0 = mem.ReadU32(c.A0 + 31660u);
                // ADDIU $v0,$v0,30
                c.V0 = c.V0 + 30u;
                // SW $v0,0($v1)
                mem.WriteU32(c.V1, c.V0);
                // SLT $v0,$a0,$v0
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                // Signed compare. 80 + 30 = 110 against a maximum of 99 stores 99; against 120,
                // 110 stays. The unclamped sum is written first and replaced only when too large.
                if (c.V0 == 0u)
                {
                    goto L0;
                }
                // SW $a0,0($v1)
                mem.WriteU32(c.V1, c.A0);
                goto L0;
            }
            // LUI $v0,32772
            c.V0 = 2147745792u;
            // LW $v0,-14372($v0)
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            // ADDIU $a0,$0,1658
            c.A0 = 1658u;
            c.RA = 2149300036u;
            Dispatcher.Call(c, m, c.V0);
            // ADDIU $a0,$0,5
            c.A0 = 5u;
            // LUI $v0,32772
            c.V0 = 2147745792u;
            // LW $v0,-14264($v0)
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            // 16384 here and 32768 in CollectLifeVessel is the only argument that differs between
            // the two calls.
            c.A1 = 16384u;
            c.RA = 2149300060u;
            Dispatcher.Call(c, m, c.V0);
        L0:
            // LUI $a0,32775
            c.A0 = 2147942400u;
            // LW $a0,-15432($a0)
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149300076u;
            Dispatcher.Call(c, m, 2149293524u);
            // LW $ra,16($sp)
            c.RA = mem.ReadU32(c.SP + 16u);
            // ADDIU $sp,$sp,24
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_bo4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // ADDIU $sp,$sp,-24
            c.SP = c.SP - 24u;
            // LUI $v0,32772
            c.V0 = 2147745792u;
            // LW $v0,-14372($v0)
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            // SW $ra,16($sp)
            mem.WriteU32(c.SP + 16u, c.RA);
            // ADDIU $a0,$0,1658
            c.A0 = 1658u;
            c.RA = 2149300116u;
            Dispatcher.Call(c, m, c.V0);
            // ADDIU $a0,$0,5
            c.A0 = 5u;
            // LUI $v0,32772
            c.V0 = 2147745792u;
            // LW $v0,-14264($v0)
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            // Same sequence as the zero-flag arm of CollectHeartVessel except for this value.
            c.A1 = 32768u;
            c.RA = 2149300140u;
            Dispatcher.Call(c, m, c.V0);
            // LUI $a0,32775
            c.A0 = 2147942400u;
            // LW $a0,-15432($a0)
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149300156u;
            Dispatcher.Call(c, m, 2149293524u);
            // LW $ra,16($sp)
            c.RA = mem.ReadU32(c.SP + 16u);
            // ADDIU $sp,$sp,24
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CollectDummy_bo4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // LUI $a0,32775
            c.A0 = 2147942400u;
            // LW $a0,-15432($a0)
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            // ADDIU $sp,$sp,-24
            c.SP = c.SP - 24u;
            // SW $ra,16($sp)
            mem.WriteU32(c.SP + 16u, c.RA);
            c.RA = 2149300196u;
            Dispatcher.Call(c, m, 2149293524u);
            // LW $ra,16($sp)
            c.RA = mem.ReadU32(c.SP + 16u);
            // ADDIU $sp,$sp,24
            c.SP = c.SP + 24u;
        }
    }
}
