using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Entity helpers sharing the pointer at 0x8006C3B8 and the 188-byte slot table at 0x800733D8.
    /// Arguments and results go through CpuContext registers.
    /// </summary>
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Clears one 188-byte entity slot at A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            // S0 and RA are saved because the dispatch call can overwrite them. They are reloaded
            // before the frame is popped.
            c.SP = c.SP - 24u;
            M.WriteU32(c.SP + 16u, c.S0);
            /* move $s0, $a0 */
            c.S0 = c.A0;
            M.WriteU32(c.SP + 20u, c.RA);
            /* lw $v0, 0x34($s0) */
            c.V0 = M.ReadU32(c.S0 + 52u);
            /* lui $v1, 0x80 */
            c.V1 = 8388608u;
            /* and $v0, $v0, $v1 */
            c.V0 = c.V0 & c.V1;
            // When bit 0x800000 of the word at +0x34 is set, the pointer stored at 0x8003C7B4 is
            // called with the word at +0x64. This must happen before the slot is zeroed, because
            // zeroing erases +0x64.
            if (c.V0 != 0u)
            {
                /* lui $v0, 0x8004 */
                c.V0 = 2147745792u;
                /* lw $v0, -0x384c($v0) */
                c.V0 = M.ReadU32(c.V0 - 14412u);
                /* lw $a0, 0x64($s0) */
                c.A0 = M.ReadU32(c.S0 + 100u);
                // RA is set to the console return address before each dispatch, so the callee sees
                // the same RA it would on the console.
                c.RA = 0x801acfa4u;
                Dispatcher.Call(c, m, c.V0);
            }
            /* move $a0, $s0 */
            c.A0 = c.S0;
            /* addiu $a1, $zero, 0x2f */
            c.A1 = 47u;
            /* move $v1, $zero */
            c.V1 = 0u;
            // The write comes before the count test, so exactly 47 words (188 bytes) are zeroed,
            // matching the slot stride. A0 ends at slot + 188.
            while (true)
            {
                Interrupts.Poll(c, m);
                M.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 4u;
            }
            /* addiu $a0, $a0, 4 */
            c.A0 = c.A0 + 4u;
            /* lw $ra, 0x14($sp) */
            c.RA = M.ReadU32(c.SP + 20u);
            /* lw $s0, 0x10($sp) */
            c.S0 = M.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        } // sotn "DestroyEntity"

        /// <summary>
        /// The 16-bit index in A0 is sign-extended and multiplied by 188: ((i*3 &lt;&lt; 4) - i)
        /// &lt;&lt; 2. Index 2 gives offset 376 from 0x800733D8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            c.SP = c.SP - 32u;
            /* sll $a0, $a0, 0x10 */
            c.A0 = c.A0 << 16;
            /* sra $a0, $a0, 0x10 */
            c.A0 = (uint)((int)c.A0 >> 16);
            /* sll $v0, $a0, 1 */
            c.V0 = c.A0 << 1;
            /* addu $v0, $v0, $a0 */
            c.V0 = c.V0 + c.A0;
            /* sll $v0, $v0, 4 */
            c.V0 = c.V0 << 4;
            /* subu $v0, $v0, $a0 */
            c.V0 = c.V0 - c.A0;
            /* sll $v0, $v0, 2 */
            c.V0 = c.V0 << 2;
            /* lui $v1, 0x8007 */
            c.V1 = 2147942400u;
            /* addiu $v1, $v1, 0x33d8 */
            c.V1 = c.V1 + 0x33d8u;
            /* sw $s0, 0x10($sp) */
            M.WriteU32(c.SP + 16u, c.S0);
            /* addu $s0, $v0, $v1 */
            c.S0 = c.V0 + c.V1;
            /* lui $v1, 0x8008 */
            c.V1 = 2148007936u;
            /* addiu $v1, $v1, -0x10e4 */
            c.V1 = c.V1 - 0x10e4u;
            /* sltu $v0, $s0, $v1 */
            c.V0 = c.S0 < c.V1 ? 1u : 0u;
            /* sw $ra, 0x18($sp) */
            M.WriteU32(c.SP + 24u, c.RA);
            /* sw $s1, 0x14($sp) */
            M.WriteU32(c.SP + 20u, c.S1);
            // The end is 0x8007EF1C, which is 47940 bytes or 255 slots past the base. An index of
            // 255 or more clears nothing. Index 0 clears all 255 slots.
            if (c.V0 != 0u)
            {
                /* move $s1, $v1 */
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801ad02cu;
                    DestroyEntity_bo6(c, m);
                    /* addiu $s0, $s0, 0xbc */
                    c.S0 = c.S0 + 0xbcu;
                    /* sltu $v0, $s0, $s1 */
                    c.V0 = c.S0 < c.S1 ? 1u : 0u;
                }
                while (c.V0 != 0u);
            }
            /* lw $ra, 0x18($sp) */
            c.RA = M.ReadU32(c.SP + 24u);
            /* lw $s1, 0x14($sp) */
            c.S1 = M.ReadU32(c.SP + 20u);
            /* lw $s0, 0x10($sp) */
            c.S0 = M.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        } // sotn "DestroyEntitiesFromIndex"

        /// <summary>
        /// The 16-bit id at +0x32 is 1-based. Bit (id - 1) is set in a bit array at 0x80097428: id
        /// 40 gives word 1 (+4), bit 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_bo6(CpuContext c, IMemory m)
        {
            var M = (PSMemory)m;
            /* lhu $a0, 0x32($a0) */
            c.A0 = M.ReadU16(c.A0 + 50u);
            // Id 0 writes nothing.
            if (c.A0 == 0u)
            {
                /* addiu $a0, $a0, -1 */
                c.A0 = c.A0 - 1u;
                return;
            }
            /* addiu $a0, $a0, -1 */
            c.A0 = c.A0 - 1u;
            /* srl $v1, $a0, 5 */
            c.V1 = c.A0 >> 5;
            /* andi $v1, $v1, 0xffff */
            c.V1 = c.V1 & 0xffffu;
            /* lui $v0, 0x8009 */
            c.V0 = 2148073472u;
            /* addiu $v0, $v0, 0x7428 */
            c.V0 = c.V0 + 0x7428u;
            /* sll $v1, $v1, 2 */
            c.V1 = c.V1 << 2;
            /* addu $v1, $v1, $v0 */
            c.V1 = c.V1 + c.V0;
            /* andi $a0, $a0, 0x1f */
            c.A0 = c.A0 & 0x1fu;
            /* addiu $v0, $zero, 1 */
            c.V0 = 1u;
            /* lw $a1, 0($v1) */
            c.A1 = M.ReadU32(c.V1);
            /* sllv $v0, $v0, $a0 */
            c.V0 = c.V0 << ((int)c.A0 & 31);
            /* or $v0, $v0, $a1 */
            c.V0 = c.V0 | c.A1;
            M.WriteU32(c.V1, c.V0);
        } // sotn "PreventEntityFromRespawning"

        /// <summary>
        /// Steps a two-byte-per-keyframe (duration, frame) table at A0 for the entity at A1. +0x50
        /// is the next keyframe index, +0x52 the remaining duration and +0x56 the current frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            // A3 becomes 0x80 only when a new keyframe is loaded on this call. The result V0 = A3
            // | 1 is 0x81 on a new keyframe and 1 on a plain countdown tick.
            c.A3 = 0u;
            /* lhu $v0, 0x50($a1) */
            c.V0 = M.ReadU16(c.A1 + 80u);
            /* lh $v1, 0x52($a1) */
            c.V1 = (uint)(short)M.ReadU16(c.A1 + 82u);
            /* sll $v0, $v0, 1 */
            c.V0 = c.V0 << 1;
            /* andi $v0, $v0, 0xffff */
            c.V0 = c.V0 & 0xffffu;
            /* addu $a2, $a0, $v0 */
            c.A2 = c.A0 + c.V0;
            // +0x52 is read sign-extended. Only an exact 0 loads a keyframe. A keyframe with
            // duration byte 0 stores 0xFFFF after the decrement, which reads back as -1 and keeps
            // counting down.
            if (c.V1 == 0u)
            {
                /* lbu $v1, 0($a2) */
                c.V1 = M.ReadU8(c.A2);
                /* addiu $v0, $zero, 0xff */
                c.V0 = 255u;
                // A duration byte of 0 marks a looping table. The first keyframe is loaded and the
                // index becomes 1, and 0 is returned. This tick does not decrement.
                if (c.V1 == 0u)
                {
                    // restart from the first keyframe
                    c.A2 = c.A0;
                    /* sh $zero, 0x50($a1) */
                    M.WriteU16(c.A1 + 80u, (ushort)0);
                    /* sh $zero, 0x52($a1) */
                    M.WriteU16(c.A1 + 82u, (ushort)0);
                    /* lbu $v1, 0($a2) */
                    c.V1 = M.ReadU8(c.A2);
                    /* move $v0, $zero */
                    c.V0 = 0u;
                    /* sh $v1, 0x52($a1) */
                    M.WriteU16(c.A1 + 82u, (ushort)c.V1);
                    /* lhu $v1, 0x50($a1) */
                    c.V1 = M.ReadU16(c.A1 + 80u);
                    /* lbu $a0, 1($a2) */
                    c.A0 = M.ReadU8(c.A2 + 1u);
                    /* addiu $v1, $v1, 1 */
                    c.V1 = c.V1 + 1u;
                    /* sh $v1, 0x50($a1) */
                    M.WriteU16(c.A1 + 80u, (ushort)c.V1);
                    /* sh $a0, 0x56($a1) */
                    M.WriteU16(c.A1 + 86u, (ushort)c.A0);
                    // The decrement and frame reload below read A2 - 1, the frame byte of the
                    // keyframe most recently consumed. Index 3 reads the frame byte at table
                    // offset 5.
                    return;
                }
                /* ori $a3, $zero, 0x80 */
                c.A3 = 128u;
                // A duration byte of 0xFF marks the end. State is left untouched, so every later
                // call returns 0 again.
                if (c.V1 == c.V0)
                {
                    // end-of-animation marker
                    c.V0 = 0u;
                    return;
                }
                // load next keyframe
                /* lbu $v0, 0($a2) */
                c.V0 = M.ReadU8(c.A2);
                /* addiu $a2, $a2, 1 */
                c.A2 = c.A2 + 1u;
                /* sh $v0, 0x52($a1) */
                M.WriteU16(c.A1 + 82u, (ushort)c.V0);
                /* lbu $v1, 0($a2) */
                c.V1 = M.ReadU8(c.A2);
                /* lhu $v0, 0x50($a1) */
                c.V0 = M.ReadU16(c.A1 + 80u);
                /* addiu $a2, $a2, 1 */
                c.A2 = c.A2 + 1u;
                /* addiu $v0, $v0, 1 */
                c.V0 = c.V0 + 1u;
                /* sh $v0, 0x50($a1) */
                M.WriteU16(c.A1 + 80u, (ushort)c.V0);
                /* sh $v1, 0x56($a1) */
                M.WriteU16(c.A1 + 86u, (ushort)c.V1);
            }

            /* lhu $v1, 0x52($a1) */
            c.V1 = M.ReadU16(c.A1 + 82u);
            /* ori $v0, $a3, 1 */
            c.V0 = c.A3 | 1u;
            /* addiu $v1, $v1, -1 */
            c.V1 = c.V1 - 1u;
            /* sh $v1, 0x52($a1) */
            M.WriteU16(c.A1 + 82u, (ushort)c.V1);
            /* lbu $v1, -1($a2) */
            c.V1 = M.ReadU8(c.A2 - 1u);
            /* andi $v0, $v0, 0xff */
            c.V0 = c.V0 & 255u;
            /* sh $v1, 0x56($a1) */
            M.WriteU16(c.A1 + 86u, (ushort)c.V1);
        } // sotn "AnimateEntity"

        /// <summary>
        /// Same stepping as AnimateEntity, but every keyframe duration gets the extra byte at +0xBB
        /// added to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            c.SP = c.SP - 32u;
            /* sw $s0, 0x10($sp) */
            M.WriteU32(c.SP + 16u, c.S0);
            /* move $s0, $a1 */
            c.S0 = c.A1;
            /* sw $ra, 0x1c($sp) */
            M.WriteU32(c.SP + 28u, c.RA);
            /* sw $s2, 0x18($sp) */
            M.WriteU32(c.SP + 24u, c.S2);
            /* sw $s1, 0x14($sp) */
            M.WriteU32(c.SP + 20u, c.S1);
            /* lhu $v0, 0x50($s0) */
            c.V0 = M.ReadU16(c.S0 + 80u);
            /* addiu $a1, $zero, 0 */
            c.A1 = 0u;
            /* sll $v0, $v0, 1 */
            c.V0 = c.V0 << 1;
            /* andi $v0, $v0, 0xffff */
            c.V0 = c.V0 & 0xffffu;
            /* addu $s1, $a0, $v0 */
            c.S1 = c.A0 + c.V0;
            /* lh $v0, 0x52($s0) */
            c.V0 = (uint)(short)M.ReadU16(c.S0 + 82u);
            /* move $s2, $a2 */
            c.S2 = c.A2;
            // countDown is false on the loop and end paths, so those return 0 with no decrement.
            bool countDown = true;
            if (c.V0 == 0u)
            {
                /* lbu $v1, 0($s1) */
                c.V1 = M.ReadU8(c.S1);
                /* addiu $v0, $zero, 0xff */
                c.V0 = 255u;
                if (c.V1 == 0u)
                {
                    countDown = false;
                    /* move $s1, $a0 */
                    c.S1 = c.A0;
                    /* sh $zero, 0x50($s0) */
                    M.WriteU16(c.S0 + 80u, (ushort)0);
                    /* sh $zero, 0x52($s0) */
                    M.WriteU16(c.S0 + 82u, (ushort)0);
                    // That extra is computed only when the table loops: (A2 & 0xFF) * V0 >> 8 from
                    // the routine's result. With A2 64 and result 128 it is 8192 >> 8 = 32. Only
                    // the low byte is kept at +0xBB.
                    c.RA = 0x801ad1f4u;
                    Dispatcher.Call(c, m, 0x801a9b54u);
                    /* andi $v1, $s2, 0xff */
                    c.V1 = c.S2 & 255u;
                    /* mult $v1, $v0 */
                    {
                    long _prod = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)_prod;
                    c.HI = (uint)(_prod >> 32);
                    }
                    /* mflo $v0 */
                    c.V0 = c.LO;
                    /* sra $v0, $v0, 8 */
                    c.V0 = (uint)((int)c.V0 >> 8);
                    /* sb $v0, 0xbb($s0) */
                    M.WriteU8(c.S0 + 187u, (byte)c.V0);
                    /* lbu $v1, 0($s1) */
                    c.V1 = M.ReadU8(c.S1);
                    /* lbu $a0, 0xbb($s0) */
                    c.A0 = M.ReadU8(c.S0 + 187u);
                    /* move $v0, $zero */
                    c.V0 = 0u;
                    /* addu $v1, $v1, $a0 */
                    c.V1 = c.V1 + c.A0;
                    /* sh $v1, 0x52($s0) */
                    M.WriteU16(c.S0 + 82u, (ushort)c.V1);
                    /* lhu $v1, 0x50($s0) */
                    c.V1 = M.ReadU16(c.S0 + 80u);
                    /* lbu $a0, 1($s1) */
                    c.A0 = M.ReadU8(c.S1 + 1u);
                    /* addiu $v1, $v1, 1 */
                    c.V1 = c.V1 + 1u;
                    /* sh $v1, 0x50($s0) */
                    M.WriteU16(c.S0 + 80u, (ushort)c.V1);
                    /* sh $a0, 0x56($s0) */
                    M.WriteU16(c.S0 + 86u, (ushort)c.A0);
                }
                else
                {
                    /* addiu $a1, $zero, 0x80 */
                    c.A1 = 128u;
                    if (c.V1 == c.V0)
                    {
                        countDown = false;
                        c.V0 = 0u;
                    }
                    else
                    {
                        /* lbu $v0, 0($s1) */
                        c.V0 = M.ReadU8(c.S1);
                        /* addiu $s1, $s1, 1 */
                        c.S1 = c.S1 + 1u;
                        /* lbu $v1, 0xbb($s0) */
                        c.V1 = M.ReadU8(c.S0 + 187u);
                        /* addu $v0, $v0, $v1 */
                        c.V0 = c.V0 + c.V1;
                        /* sh $v0, 0x52($s0) */
                        M.WriteU16(c.S0 + 82u, (ushort)c.V0);
                        /* lbu $v1, 0($s1) */
                        c.V1 = M.ReadU8(c.S1);
                        /* lhu $v0, 0x50($s0) */
                        c.V0 = M.ReadU16(c.S0 + 80u);
                        /* addiu $s1, $s1, 1 */
                        c.S1 = c.S1 + 1u;
                        /* addiu $v0, $v0, 1 */
                        c.V0 = c.V0 + 1u;
                        /* sh $v0, 0x50($s0) */
                        M.WriteU16(c.S0 + 80u, (ushort)c.V0);
                        /* sh $v1, 0x56($s0) */
                        M.WriteU16(c.S0 + 86u, (ushort)c.V1);
                    }
                }
            }
            if (countDown)
            {
                /* lhu $v1, 0x52($s0) */
                c.V1 = M.ReadU16(c.S0 + 82u);
                /* ori $v0, $a1, 1 */
                c.V0 = c.A1 | 1u;
                /* addiu $v1, $v1, -1 */
                c.V1 = c.V1 - 1u;
                /* sh $v1, 0x52($s0) */
                M.WriteU16(c.S0 + 82u, (ushort)c.V1);
                /* lbu $v1, -1($s1) */
                c.V1 = M.ReadU8(c.S1 - 1u);
                /* andi $v0, $v0, 0xff */
                c.V0 = c.V0 & 255u;
                /* sh $v1, 0x56($s0) */
                M.WriteU16(c.S0 + 86u, (ushort)c.V1);
            }
            /* lw $ra, 0x1c($sp) */
            c.RA = M.ReadU32(c.SP + 28u);
            /* lw $s2, 0x18($sp) */
            c.S2 = M.ReadU32(c.SP + 24u);
            /* lw $s1, 0x14($sp) */
            c.S1 = M.ReadU32(c.SP + 20u);
            /* lw $s0, 0x10($sp) */
            c.S0 = M.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        } // sotn "UnkAnimFunc"

        /// <summary>
        /// The entity pointer is read from 0x8006C3B8. It is compared with the 16-bit field at +2
        /// of the first slot in the table at 0x800733D8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lw $v0, -0x3c48($v0) */
            c.V0 = M.ReadU32(c.V0 - 15432u);
            /* lhu $v1, 2($v0) */
            c.V1 = M.ReadU16(c.V0 + 2u);
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lhu $v0, 0x33da($v0) */
            c.V0 = M.ReadU16(c.V0 + 13274u);
            /* subu $v1, $v1, $v0 */
            c.V1 = c.V1 - c.V0;
            /* sll $v0, $v1, 0x10 */
            c.V0 = c.V1 << 16;
            /* move $a0, $v1 */
            c.A0 = c.V1;
            // The sign is tested on the low 16 bits, so the absolute value is taken in 16-bit
            // arithmetic. 10 - 30 = 0xFFEC gives 20. A difference of 0x8000 comes back as -32768.
            if ((int)c.V0 < 0)
            {
                /* subu $a0, $zero, $v1 */
                c.A0 = 0u - c.V1;
            }
            /* sll $v0, $a0, 0x10 */
            c.V0 = c.A0 << 16;
            /* sra $v0, $v0, 0x10 */
            c.V0 = (uint)((int)c.V0 >> 16);
        } // sotn "GetDistanceToPlayerX"

        /// <summary>
        /// Reads +6 signed and subtracts in 32 bits, so the result spans 0 to 65535 with no 16-bit
        /// wrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lw $v0, -0x3c48($v0) */
            c.V0 = M.ReadU32(c.V0 - 15432u);
            /* lh $v1, 6($v0) */
            c.V1 = (uint)(short)M.ReadU16(c.V0 + 6u);
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lh $v0, 0x33de($v0) */
            c.V0 = (uint)(short)M.ReadU16(c.V0 + 13278u);
            /* subu $v0, $v1, $v0 */
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
        } // sotn "GetDistanceToPlayerY"

        /// <summary>
        /// Bit 0 is set when the first slot's X (+2) is below the entity's X. Bit 1 is set when its
        /// Y (+6) is below the entity's Y. The result is 0 to 3, and equal coordinates give 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            /* lui $a0, 0x8007 */
            c.A0 = 2147942400u;
            /* lw $a0, -0x3c48($a0) */
            c.A0 = M.ReadU32(c.A0 - 15432u);
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lh $v0, 0x33da($v0) */
            c.V0 = (uint)(short)M.ReadU16(c.V0 + 13274u);
            /* lh $v1, 2($a0) */
            c.V1 = (uint)(short)M.ReadU16(c.A0 + 2u);
            /* slt $a1, $v0, $v1 */
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            /* lh $v1, 6($a0) */
            c.V1 = (uint)(short)M.ReadU16(c.A0 + 6u);
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lh $v0, 0x33de($v0) */
            c.V0 = (uint)(short)M.ReadU16(c.V0 + 13278u);
            /* slt $v0, $v0, $v1 */
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            /* move $a0, $a1 */
            c.A0 = c.A1;
            if (c.V0 != 0u)
            {
                /* ori $a0, $a1, 2 */
                c.A0 = c.A1 | 2u;
            }
            /* move $v0, $a0 */
            c.V0 = c.A0;
        } // sotn "GetSideToPlayer"

        /// <summary>
        /// Adds the 32-bit velocities at +8 and +0xC to the 32-bit positions at +0 and +4. The
        /// 16-bit coordinates at +2 and +6 used elsewhere are the upper halves of these words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            /* lui $v0, 0x8007 */
            c.V0 = 2147942400u;
            /* lw $v0, -0x3c48($v0) */
            c.V0 = M.ReadU32(c.V0 - 15432u);
            /* lw $v1, 0($v0) */
            c.V1 = M.ReadU32(c.V0);
            /* lw $a1, 8($v0) */
            c.A1 = M.ReadU32(c.V0 + 8u);
            /* lw $a0, 4($v0) */
            c.A0 = M.ReadU32(c.V0 + 4u);
            /* lw $a2, 0xc($v0) */
            c.A2 = M.ReadU32(c.V0 + 12u);
            /* addu $v1, $v1, $a1 */
            c.V1 = c.V1 + c.A1;
            /* addu $a0, $a0, $a2 */
            c.A0 = c.A0 + c.A2;
            /* sw $v1, 0($v0) */
            M.WriteU32(c.V0, c.V1);
            /* sw $a0, 4($v0) */
            M.WriteU32(c.V0 + 4u, c.A0);
        } // sotn "MoveEntity"

        /// <summary>
        /// Adds 0x4000 to the Y velocity at +0xC unless it is already above 0x5FFFF. 0x5C000
        /// becomes 0x60000, and adding stops after that. The signed comparison means upward
        /// (negative) velocities always accelerate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            /* lui $a0, 0x8007 */
            c.A0 = 2147942400u;
            /* lw $a0, -0x3c48($a0) */
            c.A0 = M.ReadU32(c.A0 - 15432u);
            /* lui $v0, 5 */
            c.V0 = 327680u;
            /* lw $v1, 0xc($a0) */
            c.V1 = M.ReadU32(c.A0 + 12u);
            /* ori $v0, $v0, 0xffff */
            c.V0 = c.V0 | 0xffffu;
            /* slt $v0, $v0, $v1 */
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // On this path V0 holds the sum but nothing is stored.
            if (c.V0 != 0u)
            {
                /* addiu $v0, $v1, 0x4000 */
                c.V0 = c.V1 + 0x4000u;
                return;
            }
            /* addiu $v0, $v1, 0x4000 */
            c.V0 = c.V1 + 0x4000u;
            /* sw $v0, 0xc($a0) */
            M.WriteU32(c.A0 + 12u, c.V0);
        } // sotn "FallEntity"

        /// <summary>
        /// Runs the routine at 0x801ad320, applies gravity, then, only while Y velocity at +0xC is
        /// zero or positive, probes four ground points from a table of signed 16-bit (dx, dy) pairs
        /// at A0. Returns V0 = 1 after landing with a position fix, 4 after landing without one, 0
        /// when nothing was hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            c.SP = c.SP - 136u;
            /* sw $s2, 0x68($sp) */
            M.WriteU32(c.SP + 104u, c.S2);
            /* move $s2, $a0 */
            c.S2 = c.A0;
            /* sw $ra, 0x80($sp) */
            M.WriteU32(c.SP + 128u, c.RA);
            /* sw $s7, 0x7c($sp) */
            M.WriteU32(c.SP + 124u, c.S7);
            /* sw $s6, 0x78($sp) */
            M.WriteU32(c.SP + 120u, c.S6);
            /* sw $s5, 0x74($sp) */
            M.WriteU32(c.SP + 116u, c.S5);
            /* sw $s4, 0x70($sp) */
            M.WriteU32(c.SP + 112u, c.S4);
            /* sw $s3, 0x6c($sp) */
            M.WriteU32(c.SP + 108u, c.S3);
            /* sw $s1, 0x64($sp) */
            M.WriteU32(c.SP + 100u, c.S1);
            /* sw $s0, 0x60($sp) */
            M.WriteU32(c.SP + 96u, c.S0);
            // This call comes before FallEntity, so anything it changes is in place before gravity
            // is added.
            c.RA = 0x801ad3acu;
            Dispatcher.Call(c, m, 0x801ad320u);
            c.RA = 0x801ad3b4u;
            FallEntity_bo6(c, m);
            /* lui $a1, 0x8007 */
            c.A1 = 2147942400u;
            /* lw $a1, -0x3c48($a1) */
            c.A1 = M.ReadU32(c.A1 - 15432u);
            /* lw $v0, 0xc($a1) */
            c.V0 = M.ReadU32(c.A1 + 12u);
            bool landed = false;
            if ((int)c.V0 >= 0)
            {
                /* move $s3, $zero */
                c.S3 = 0u;
                /* lui $s7, 0x8004 */
                c.S7 = 2147745792u;
                /* addiu $s7, $s7, -0x3844 */
                c.S7 = c.S7 - 14404u;
                /* lui $s6, 0xf000 */
                c.S6 = 4026466304u;
                /* ori $s6, $s6, 0xffff */
                c.S6 = c.S6 | 0xffffu;
                /* lhu $s4, 2($a1) */
                c.S4 = M.ReadU16(c.A1 + 2u);
                /* lhu $s5, 6($a1) */
                c.S5 = M.ReadU16(c.A1 + 6u);
                // S3 counts probes 0 to 3. S4 and S5 keep the running sums, so each pair is
                // relative to the previous probe, not to the entity. Pairs (0,8),(4,0),(-8,0)
                // probe (x,y+8), (x+4,y+8), (x-4,y+8).
                do
                {
                    Interrupts.Poll(c, m);
                    /* lhu $v1, 0($s2) */
                    c.V1 = M.ReadU16(c.S2);
                    /* addiu $s2, $s2, 2 */
                    c.S2 = c.S2 + 2u;
                    /* addiu $a2, $sp, 0x10 */
                    c.A2 = c.SP + 16u;
                    /* addiu $a3, $zero, 0 */
                    c.A3 = 0u;
                    /* lhu $v0, 0($s2) */
                    c.V0 = M.ReadU16(c.S2);
                    /* addu $v1, $s4, $v1 */
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    /* addu $v0, $s5, $v0 */
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    /* sll $v1, $v1, 0x10 */
                    c.V1 = c.V1 << 16;
                    /* sra $s1, $v1, 0x10 */
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    /* sll $v0, $v0, 0x10 */
                    c.V0 = c.V0 << 16;
                    /* sra $s0, $v0, 0x10 */
                    c.S0 = (uint)((int)c.V0 >> 16);
                    // The probe routine is called through the pointer stored at 0x8003C7BC. It
                    // fills a result block at SP+16: bit 0, bit 2 and bit 0x8000 of its first word
                    // are tested, and the 16-bit value at block offset 24 (SP+40) is used as a Y
                    // correction.
                    c.V0 = M.ReadU32(c.S7);
                    /* move $a1, $s0 */
                    c.A1 = c.S0;
                    c.RA = 0x801ad434u;
                    Dispatcher.Call(c, m, c.V0);
                    /* lw $a0, 0x10($sp) */
                    c.A0 = M.ReadU32(c.SP + 16u);
                    /* andi $v0, $a0, 0x8000 */
                    c.V0 = c.A0 & 0x8000u;
                    /* addiu $s2, $s2, 2 */
                    c.S2 = c.S2 + 2u;
                    bool secondPoint = false;
                    if (c.V0 != 0u)
                    {
                        /* sll $v0, $s3, 0x10 */
                        c.V0 = c.S3 << 16;
                        /* sra $v0, $v0, 0x10 */
                        c.V0 = (uint)((int)c.V0 >> 16);
                        /* addiu $v1, $zero, 1 */
                        c.V1 = 1u;
                        // The 0x8000 result is acted on only for probe 1. At any other index it
                        // falls to the bit 0/bit 2 branch below. Probe 1 without 0x8000 does
                        // nothing.
                        secondPoint = c.V0 == c.V1;
                    }
                    if (secondPoint)
                    {
                        /* andi $v0, $a0, 1 */
                        c.V0 = c.A0 & 1u;
                        // Landing needs bit 0 here and also an empty point 8 units higher (bit 0
                        // clear in the second block at SP+56). Otherwise the loop moves on to the
                        // next probe.
                        if (c.V0 != 0u)
                        {
                            /* move $a0, $s1 */
                            c.A0 = c.S1;
                            /* addiu $a1, $s0, -8 */
                            c.A1 = c.S0 - 8u;
                            /* addiu $a2, $sp, 0x38 */
                            c.A2 = c.SP + 56u;
                            c.V0 = M.ReadU32(c.S7);
                            /* addiu $a3, $zero, 0 */
                            c.A3 = 0u;
                            c.RA = 0x801ad484u;
                            Dispatcher.Call(c, m, c.V0);
                            /* lw $v0, 0x38($sp) */
                            c.V0 = M.ReadU32(c.SP + 56u);
                            /* andi $v0, $v0, 1 */
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0u)
                            {
                                /* lui $a1, 0x8007 */
                                c.A1 = 2147942400u;
                                /* lw $a1, -0x3c48($a1) */
                                c.A1 = M.ReadU32(c.A1 - 15432u);
                                // The correction comes from the first probe's block at SP+40. The
                                // second probe wrote its own block at SP+56, so that one does not
                                // overwrite it.
                                c.A2 = M.ReadU16(c.SP + 40u);
                                c.A0 = M.ReadU16(c.A1 + 6u);
                                /* lw $v1, 0x34($a1) */
                                c.V1 = M.ReadU32(c.A1 + 52u);
                                /* addiu $v0, $zero, 1 */
                                c.V0 = 1u;
                                /* sw $zero, 8($a1) */
                                M.WriteU32(c.A1 + 8u, 0u);
                                /* sw $zero, 0xc($a1) */
                                M.WriteU32(c.A1 + 12u, 0u);
                                /* addiu $a0, $a0, 4 */
                                c.A0 = c.A0 + 4u;
                                /* addu $a0, $a0, $a2 */
                                c.A0 = c.A0 + c.A2;
                                /* and $v1, $v1, $s6 */
                                c.V1 = c.V1 & c.S6;
                                /* sh $a0, 6($a1) */
                                M.WriteU16(c.A1 + 6u, (ushort)c.A0);
                                /* sw $v1, 0x34($a1) */
                                M.WriteU32(c.A1 + 52u, c.V1);
                                // Landing at probe 1 adds 4 plus the correction to the 16-bit Y: y
                                // 100 and correction 0xFFFD (-3) give 101. Both velocities are
                                // zeroed, and the 0xF000FFFF mask clears bits 16 to 27 of the
                                // flags at +0x34.
                                landed = true;
                                break;
                            }
                        }
                        c.V0 = c.S3 + 1u;
                    }
                    else
                    {
                        /* andi $v0, $a0, 5 */
                        c.V0 = c.A0 & 5u;
                        if (c.V0 != 0u)
                        {
                            /* sll $v0, $s3, 0x10 */
                            c.V0 = c.S3 << 16;
                            /* sra $v0, $v0, 0x10 */
                            c.V0 = (uint)((int)c.V0 >> 16);
                            /* addiu $v1, $zero, 1 */
                            c.V1 = 1u;
                            // Probe 1 is skipped here, so a bit 0 or bit 2 hit on it never lands
                            // the entity.
                            if (c.V0 != c.V1)
                            {
                                c.V0 = c.A0 & 4u;
                                // A bit 2 hit lands without moving the entity or clearing
                                // velocity. It only clears bits 16 to 27 of the flags and returns
                                // 4.
                                if (c.V0 != 0u)
                                {
                                    /* addiu $v0, $zero, 4 */
                                    c.V0 = 4u;
                                    /* lui $a0, 0x8007 */
                                    c.A0 = 2147942400u;
                                    /* lw $a0, -0x3c48($a0) */
                                    c.A0 = M.ReadU32(c.A0 - 15432u);
                                    /* lw $v1, 0x34($a0) */
                                    c.V1 = M.ReadU32(c.A0 + 52u);
                                    /* and $v1, $v1, $s6 */
                                    c.V1 = c.V1 & c.S6;
                                    /* sw $v1, 0x34($a0) */
                                    M.WriteU32(c.A0 + 52u, c.V1);
                                    landed = true;
                                    break;
                                }
                                /* sll $a0, $s4, 0x10 */
                                c.A0 = c.S4 << 16;
                                /* sra $a0, $a0, 0x10 */
                                c.A0 = (uint)((int)c.A0 >> 16);
                                /* sll $a1, $s5, 0x10 */
                                c.A1 = c.S5 << 16;
                                /* sra $a1, $a1, 0x10 */
                                c.A1 = (uint)((int)c.A1 >> 16);
                                /* addiu $a1, $a1, -8 */
                                c.A1 = c.A1 - 8u;
                                /* addiu $a2, $sp, 0x38 */
                                c.A2 = c.SP + 56u;
                                /* lui $v0, 0x8004 */
                                c.V0 = 2147745792u;
                                /* lw $v0, -0x3844($v0) */
                                c.V0 = M.ReadU32(c.V0 - 14404u);
                                /* addiu $a3, $zero, 0 */
                                c.A3 = 0u;
                                // S4 and S5 sign-extended equal S1 and S0, so this checks 8 units
                                // above the same point.
                                c.RA = 0x801ad548u;
                                Dispatcher.Call(c, m, c.V0);
                                /* lw $v0, 0x38($sp) */
                                c.V0 = M.ReadU32(c.SP + 56u);
                                /* andi $v0, $v0, 1 */
                                c.V0 = c.V0 & 1u;
                                if (c.V0 == 0u)
                                {
                                    /* lui $a1, 0x8007 */
                                    c.A1 = 2147942400u;
                                    /* lw $a1, -0x3c48($a1) */
                                    c.A1 = M.ReadU32(c.A1 - 15432u);
                                    // Unlike probe 1, this landing adds only the correction, with
                                    // no extra 4.
                                    c.A2 = M.ReadU16(c.SP + 40u);
                                    c.V1 = M.ReadU16(c.A1 + 6u);
                                    /* lw $a0, 0x34($a1) */
                                    c.A0 = M.ReadU32(c.A1 + 52u);
                                    /* addiu $v0, $zero, 1 */
                                    c.V0 = 1u;
                                    /* sw $zero, 8($a1) */
                                    M.WriteU32(c.A1 + 8u, 0u);
                                    /* sw $zero, 0xc($a1) */
                                    M.WriteU32(c.A1 + 12u, 0u);
                                    /* addu $v1, $v1, $a2 */
                                    c.V1 = c.V1 + c.A2;
                                    /* and $a0, $a0, $s6 */
                                    c.A0 = c.A0 & c.S6;
                                    /* sh $v1, 6($a1) */
                                    M.WriteU16(c.A1 + 6u, (ushort)c.V1);
                                    /* sw $a0, 0x34($a1) */
                                    M.WriteU32(c.A1 + 52u, c.A0);
                                    landed = true;
                                    break;
                                }
                            }
                        }
                        c.V0 = c.S3 + 1u;
                    }
                    /* move $s3, $v0 */
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    /* slti $v0, $v0, 4 */
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                }
                while (c.V0 != 0u);
            }
            // Reached after all four probes miss, or at once when moving upward. Sets bit 28
            // (0x10000000) of the flags and returns 0. The landing paths leave bit 28 as it was.
            if (!landed)
            {
                /* lui $v1, 0x8007 */
                c.V1 = 2147942400u;
                /* lw $v1, -0x3c48($v1) */
                c.V1 = M.ReadU32(c.V1 - 15432u);
                /* move $v0, $zero */
                c.V0 = 0u;
                /* lw $a0, 0x34($v1) */
                c.A0 = M.ReadU32(c.V1 + 52u);
                /* lui $a1, 0x1000 */
                c.A1 = 268435456u;
                /* or $a0, $a0, $a1 */
                c.A0 = c.A0 | c.A1;
                M.WriteU32(c.V1 + 52u, c.A0);
            }
            /* lw $ra, 0x80($sp) */
            c.RA = M.ReadU32(c.SP + 128u);
            /* lw $s7, 0x7c($sp) */
            c.S7 = M.ReadU32(c.SP + 124u);
            /* lw $s6, 0x78($sp) */
            c.S6 = M.ReadU32(c.SP + 120u);
            /* lw $s5, 0x74($sp) */
            c.S5 = M.ReadU32(c.SP + 116u);
            /* lw $s4, 0x70($sp) */
            c.S4 = M.ReadU32(c.SP + 112u);
            /* lw $s3, 0x6c($sp) */
            c.S3 = M.ReadU32(c.SP + 108u);
            /* lw $s2, 0x68($sp) */
            c.S2 = M.ReadU32(c.SP + 104u);
            /* lw $s1, 0x64($sp) */
            c.S1 = M.ReadU32(c.SP + 100u);
            /* lw $s0, 0x60($sp) */
            c.S0 = M.ReadU32(c.SP + 96u);
            c.SP = c.SP + 136u;
            return;
        } // sotn "UnkCollisionFunc3"

        /// <summary>
        /// Moves X by the X velocity and Y down by 3, then probes from a four-entry table of 16-bit
        /// offsets at A0. Entry 0 and entry 1 give the floor point. Entry 2 is added to or
        /// subtracted from X by the sign of X velocity. Entry 3 sets the side point's Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_bo6(CpuContext c, IMemory m)
        {
            var M   = (PSMemory)m;
            c.SP = c.SP - 72u;
            /* sw $s0, 0x38($sp) */
            M.WriteU32(c.SP + 56u, c.S0);
            /* move $s0, $a0 */
            c.S0 = c.A0;
            /* addiu $a2, $sp, 0x10 */
            c.A2 = c.SP + 16u;
            /* lui $v1, 0x8007 */
            c.V1 = 2147942400u;
            /* lw $v1, -0x3c48($v1) */
            c.V1 = M.ReadU32(c.V1 - 15432u);
            /* addiu $a3, $zero, 0 */
            c.A3 = 0u;
            /* sw $ra, 0x44($sp) */
            M.WriteU32(c.SP + 68u, c.RA);
            /* sw $s2, 0x40($sp) */
            M.WriteU32(c.SP + 64u, c.S2);
            /* sw $s1, 0x3c($sp) */
            M.WriteU32(c.SP + 60u, c.S1);
            /* lw $v0, 0($v1) */
            c.V0 = M.ReadU32(c.V1);
            /* lw $a0, 8($v1) */
            c.A0 = M.ReadU32(c.V1 + 8u);
            /* lhu $t0, 6($v1) */
            c.T0 = M.ReadU16(c.V1 + 6u);
            /* addu $v0, $v0, $a0 */
            c.V0 = c.V0 + c.A0;
            /* addiu $t0, $t0, 3 */
            c.T0 = c.T0 + 3u;
            /* sw $v0, 0($v1) */
            M.WriteU32(c.V1, c.V0);
            /* sh $t0, 6($v1) */
            M.WriteU16(c.V1 + 6u, (ushort)c.T0);
            /* lhu $v1, 2($v1) */
            c.V1 = M.ReadU16(c.V1 + 2u);
            /* lhu $v0, 0($s0) */
            c.V0 = M.ReadU16(c.S0);
            /* addiu $s0, $s0, 2 */
            c.S0 = c.S0 + 2u;
            /* addu $s1, $v1, $v0 */
            c.S1 = c.V1 + c.V0;
            /* sll $a0, $s1, 0x10 */
            c.A0 = c.S1 << 16;
            /* lhu $v0, 0($s0) */
            c.V0 = M.ReadU16(c.S0);
            /* sra $a0, $a0, 0x10 */
            c.A0 = (uint)((int)c.A0 >> 16);
            /* addu $t0, $t0, $v0 */
            c.T0 = c.T0 + c.V0;
            /* sll $a1, $t0, 0x10 */
            c.A1 = c.T0 << 16;
            /* sra $a1, $a1, 0x10 */
            c.A1 = (uint)((int)c.A1 >> 16);
            /* lui $v0, 0x8004 */
            c.V0 = 2147745792u;
            /* lw $v0, -0x3844($v0) */
            c.V0 = M.ReadU32(c.V0 - 14404u);
            /* move $s2, $t0 */
            c.S2 = c.T0;
            c.RA = 0x801ad674u;
            Dispatcher.Call(c, m, c.V0);
            /* lw $v0, 0x10($sp) */
            c.V0 = M.ReadU32(c.SP + 16u);
            /* andi $v0, $v0, 1 */
            c.V0 = c.V0 & 1u;
            /* addiu $s0, $s0, 2 */
            c.S0 = c.S0 + 2u;
            // No floor under the first point: returns 0. X has moved and Y keeps its +3.
            if (c.V0 == 0u)
            {
                /* move $v0, $zero */
                c.V0 = 0u;
            }
            else
            {
                /* lui $v0, 0x8007 */
                c.V0 = 2147942400u;
                /* lw $v0, -0x3c48($v0) */
                c.V0 = M.ReadU32(c.V0 - 15432u);
                // Floor found: Y gets the correction at SP+40 (offset 24 of the result block).
                // Anything above 0x7FFF acts as a negative step once stored back as 16 bits.
                c.A0 = M.ReadU16(c.SP + 40u);
                /* lhu $v1, 6($v0) */
                c.V1 = M.ReadU16(c.V0 + 6u);
                /* lw $a1, 8($v0) */
                c.A1 = M.ReadU32(c.V0 + 8u);
                /* addu $v1, $v1, $a0 */
                c.V1 = c.V1 + c.A0;
                /* sh $v1, 6($v0) */
                M.WriteU16(c.V0 + 6u, (ushort)c.V1);
                // Zero X velocity skips the side probes and returns 1.
                if (c.A1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    if ((int)c.A1 < 0)
                    {
                        /* lhu $v0, 0($s0) */
                        c.V0 = M.ReadU16(c.S0);
                        /* addiu $s0, $s0, 2 */
                        c.S0 = c.S0 + 2u;
                        /* subu $v0, $s1, $v0 */
                        c.V0 = c.S1 - c.V0;
                    }
                    else
                    {
                        /* lhu $v0, 0($s0) */
                        c.V0 = M.ReadU16(c.S0);
                        /* addiu $s0, $s0, 2 */
                        c.S0 = c.S0 + 2u;
                        /* addu $v0, $v0, $s1 */
                        c.V0 = c.V0 + c.S1;
                    }
                    // S0 changes here from the table pointer to the side probe's base Y. Entries 2
                    // and 3 must be read before this point.
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    /* move $a0, $s1 */
                    c.A0 = c.S1;
                    /* addiu $a2, $sp, 0x10 */
                    c.A2 = c.SP + 16u;
                    /* lhu $v0, 0($s0) */
                    c.V0 = M.ReadU16(c.S0);
                    /* addiu $a3, $zero, 0 */
                    c.A3 = 0u;
                    /* addu $s0, $s2, $v0 */
                    c.S0 = c.S2 + c.V0;
                    /* addiu $a1, $s0, -7 */
                    c.A1 = c.S0 - 7u;
                    /* lui $s2, 0x8004 */
                    c.S2 = 2147745792u;
                    /* addiu $s2, $s2, -0x3844 */
                    c.S2 = c.S2 - 14404u;
                    // The side point sits 7 units above base Y, where base Y is the pre-correction
                    // Y+3 plus entry 1, plus entry 3.
                    c.A1 = c.A1 << 16;
                    c.V0 = M.ReadU32(c.S2);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801ad710u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = M.ReadU32(c.SP + 16u);
                    /* andi $v0, $v1, 1 */
                    c.V0 = c.V1 & 1u;
                    // 32770 is 0x8002. A push-back happens only when bit 1 is set and 0x8000 is
                    // clear.
                    c.V1 = c.V1 & 32770u;
                    bool pushBack = false;
                    if (c.V0 != 0u)
                    {
                        /* addiu $v0, $zero, 0x61 */
                        c.V0 = 97u;
                        if (c.V1 == 2u)
                        {
                            /* lui $v1, 0x8007 */
                            c.V1 = 2147942400u;
                            /* lw $v1, -0x3c48($v1) */
                            c.V1 = M.ReadU32(c.V1 - 15432u);
                            /* lw $a0, 0($v1) */
                            c.A0 = M.ReadU32(c.V1);
                            /* lw $a1, 8($v1) */
                            c.A1 = M.ReadU32(c.V1 + 8u);
                            c.V0 = 255u;
                            pushBack = true;
                        }
                    }
                    else
                    {
                        // The upper side point was clear, so a lower point 8 units below base Y is
                        // checked.
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 8u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = c.SP + 16u;
                        c.V0 = M.ReadU32(c.S2);
                        c.A3 = 0u;
                        c.RA = 0x801ad770u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = M.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 1u;
                        c.V1 = c.V1 & 0x8000u;
                        if (c.V0 != 0u)
                        {
                            // Lower point hit: returns 1 unless 0x8000 is set, which gives 97
                            // (0x61).
                            c.V0 = c.V1 == 0u ? 1u : 97u;
                        }
                        else
                        {
                            /* lui $v1, 0x8007 */
                            c.V1 = 2147942400u;
                            /* lw $v1, -0x3c48($v1) */
                            c.V1 = M.ReadU32(c.V1 - 15432u);
                            /* lw $a0, 0($v1) */
                            c.A0 = M.ReadU32(c.V1);
                            /* lw $a1, 8($v1) */
                            c.A1 = M.ReadU32(c.V1 + 8u);
                            // Both side points are clear: push back and return 128.
                            c.V0 = 128u;
                            pushBack = true;
                        }
                    }
                    // A0 and A1 were loaded before velocity is zeroed, so x - vx uses the old
                    // velocity and undoes the move made at entry. Return values: 255 for the bit 1
                    // wall, 128 for the open side.
                    if (pushBack)
                    {
                        /* sw $zero, 8($v1) */
                        M.WriteU32(c.V1 + 8u, 0u);
                        /* subu $a0, $a0, $a1 */
                        c.A0 = c.A0 - c.A1;
                        /* sw $a0, 0($v1) */
                        M.WriteU32(c.V1, c.A0);
                    }
                }
            }
            /* lw $ra, 0x44($sp) */
            c.RA = M.ReadU32(c.SP + 68u);
            /* lw $s2, 0x40($sp) */
            c.S2 = M.ReadU32(c.SP + 64u);
            /* lw $s1, 0x3c($sp) */
            c.S1 = M.ReadU32(c.SP + 60u);
            /* lw $s0, 0x38($sp) */
            c.S0 = M.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        } // sotn "UnkCollisionFunc2"

    } // class SoTN_bo6
} // namespace Recompiled
