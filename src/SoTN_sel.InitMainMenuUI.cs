using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    /// <summary>
    /// Symbol: InitMainMenuUI
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitMainMenuUI(CpuContext c, IMemory m)
    {
        // This builds the main-menu entries. It stores 21 indices in order, each in the first word
        // of an 8-byte slot, from 0x801BAF18 to 0x801BAFB8, and fills the entries they name. The
        // second word of each slot is never written here. The cast requires m to be a PSMemory;
        // any other IMemory throws InvalidCastException.
        PSMemory mem = (PSMemory)m;

        // addiu   $sp, $sp, -0x48
        c.SP -= 72u;

        // addiu   $a0, $zero, 4
        c.A0 = 4u;

        // lui     $v0, 0x8004
        c.V0 = 2147745792u;

        // lw      $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);

        // addiu   $a1, $zero, 1
        c.A1 = 1u;

        // sw      $s7, 0x3C($sp)
        mem.WriteU32(c.SP + 60u, c.S7);

        // add     $s7, $zero, $zero
        c.S7 = 0u;

        // sw      $s2, 0x28($sp)
        mem.WriteU32(c.SP + 40u, c.S2);

        // add     $s2, $zero, $zero
        c.S2 = 0u;

        // sw      $s1, 0x24($sp)
        mem.WriteU32(c.SP + 36u, c.S1);

        // addiu   $s1, $zero, -0x20
        c.S1 = 4294967264u;

        // sw      $s0, 0x20($sp)
        mem.WriteU32(c.SP + 32u, c.S0);

        // addiu   $s0, $zero, 8
        c.S0 = 8u;

        // sw      $ra, 0x44($sp)
        mem.WriteU32(c.SP + 68u, c.RA);

        // sw      $fp, 0x40($sp)
        mem.WriteU32(c.SP + 64u, c.FP);

        // sw      $s6, 0x38($sp)
        mem.WriteU32(c.SP + 56u, c.S6);

        // sw      $s5, 0x34($sp)
        mem.WriteU32(c.SP + 52u, c.S5);

        // sw      $s4, 0x30($sp)
        mem.WriteU32(c.SP + 48u, c.S4);

        // sw      $s3, 0x2C($sp)
        mem.WriteU32(c.SP + 44u, c.S3);

        // jalr    $v0
        c.RA = 2149237188u;
        
        // This calls the pointer at 0x8003C7B8 with A0 = 4 and A1 = 1. Across the method, A1
        // matches the number of chained entries that are then filled: 1, 2, 3 or 4. A0 = 4 is
        // always paired here with SetTexturedPrimRect_sel, and A0 = 6 with direct field writes.
        // Every callee-saved register this method reuses was stored at SP+32..SP+68 before its
        // first overwrite. The epilogue reloads the same offsets, so the two lists must stay in
        // step. RA holds the return address the emulated caller would have.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));

        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));

        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));

        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);

        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));

        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);

        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));

        // lui     $a0, 0x8008
        c.A0 = 2148007936u;

        // lui     $at, 0x801C
        c.At = 2149318656u;

        // sw      $v0, -0x50E8($at)
        mem.WriteU32(c.At - 20712u, c.V0);

        // addiu   $v0, $zero, 0x48
        c.V0 = 72u;

        // sw      $v0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.V0);

        // sw      $zero, 0x14($sp)
        mem.WriteU32(c.SP + 20u, 0u);

        // sw      $zero, 0x18($sp)
        mem.WriteU32(c.SP + 24u, 0u);

        // addiu   $a0, $a0, 0x6FEC
        c.A0 = c.A0 + 28652u;

        // add     $fp, $v1, $a0
        c.FP = c.V1 + c.A0;

        // add     $a0, $fp, $zero
        c.A0 = c.FP;

        // addiu   $a1, $zero, 0xD8
        c.A1 = 216u;

        // addiu   $a2, $zero, 0x10
        c.A2 = 16u;

        // addiu   $a3, $zero, 0x90
        c.A3 = 144u;

        // jal     SetTexturedPrimRect_sel
        c.RA = 2149237272u;
        // Frame offsets 0x10, 0x14 and 0x18 carry the fifth to seventh arguments, above the 16
        // bytes that the o32 convention reserves for A0 to A3. They must be stored before the
        // call. This call receives (FP, 216, 16, 144, 72, 0, 0).
        SetTexturedPrimRect_sel(c, m);

        // add     $a0, $fp, $zero
        c.A0 = c.FP;

        // jal     0x801B1D88
        c.RA = 2149237280u;
        // func_801B1D88 gets the same entry in A0. The halfwords at 0x1A, 0xE, 0x26 and 0x32 are
        // written after it returns, so if it sets any of those offsets, these values win.
        func_801B1D88(c, m);

        // addiu   $v0, $zero, 0xD
        c.V0 = 13u;

        // sh      $v0, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.V0);

        // addiu   $v0, $zero, 0x201
        c.V0 = 513u;

        // sh      $v0, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.V0);

        // addiu   $v0, $zero, 0x10
        c.V0 = 16u;

        // sh      $v0, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.V0);

        // sh      $zero, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)0);

        // This loop makes five passes, each taking its own single entry. The slot offset S0 runs
        // 8, 16, ..., 40. A1 starts at -32 and adds 64 per pass, and A2 starts at 0 and adds 40.
        // These four registers are callee-saved, so they keep their values across the calls in the
        // body.
        while (true)
        {
            // Interrupts.Poll runs at the top of each pass, before the pass's own loads.
            Interrupts.Poll(c, m);
            
            // addiu   $a0, $zero, 4
            c.A0 = 4u;
            
            // lui     $v0, 0x8004
            c.V0 = 2147745792u;
            
            // lw      $v0, -0x3848($v0)
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            
            // addiu   $a1, $zero, 1
            c.A1 = 1u;
            
            // jalr    $v0
            c.RA = 2149237332u;
            
            // The index goes to 0x801BAF18 + S0. The five indices therefore land at 0x801BAF20
            // through 0x801BAF40, directly after the first one. The stride of 8 in S0 must match
            // the slot size used by every later store.
            Dispatcher.Call(c, m, c.V0);
            
            // sll     $v0, $v0, 16
            c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
            
            // sra     $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
            
            // sll     $v1, $v0, 1
            c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
            
            // addu    $v1, $v1, $v0
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            
            // sll     $v1, $v1, 2
            c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
            
            // addu    $v1, $v1, $v0
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            
            // sll     $v1, $v1, 2
            c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
            
            // lui     $a0, 0x8008
            c.A0 = 2148007936u;
            
            // addiu   $a0, $a0, 0x6FEC
            c.A0 = c.A0 + 28652u;
            
            // add     $fp, $v1, $a0
            c.FP = c.V1 + c.A0;
            
            // add     $a0, $fp, $zero
            c.A0 = c.FP;
            
            // add     $a1, $s1, $zero
            c.A1 = c.S1;
            
            // lui     $at, 0x801C
            c.At = 2149318656u;
            
            // addu    $at, $at, $s0
            c.At = c.At + c.S0;
            
            // sw      $v0, -0x50E8($at)
            mem.WriteU32(c.At - 20712u, c.V0);
            
            // addiu   $v0, $zero, 0x1F
            c.V0 = 31u;
            
            // sll     $v1, $s7, 2
            c.V1 = (uint)((int)(c.S7) << (int)(2u & 0x1F));
            
            // sw      $v0, 0x10($sp)
            mem.WriteU32(c.SP + 16u, c.V0);
            
            // lui     $at, 0x8018
            c.At = 2149056512u;
            
            // addu    $at, $at, $v1
            c.At = c.At + c.V1;
            
            // lw      $v0, 0x40($at)
            c.V0 = mem.ReadU32(c.At + 64u);
            
            // add     $a2, $s2, $zero
            c.A2 = c.S2;
            
            // sw      $v0, 0x14($sp)
            mem.WriteU32(c.SP + 20u, c.V0);
            
            // lui     $at, 0x8018
            c.At = 2149056512u;
            
            // addu    $at, $at, $v1
            c.At = c.At + c.V1;
            
            // lw      $v0, 0x54($at)
            c.V0 = mem.ReadU32(c.At + 84u);
            
            // addiu   $a3, $zero, 0x7F
            c.A3 = 127u;
            
            // sw      $v0, 0x18($sp)
            mem.WriteU32(c.SP + 24u, c.V0);
            
            // jal     SetTexturedPrimRect_sel
            c.RA = 2149237448u;
            
            // For pass i the arguments are: A1 = -32 + 64i (-32, 32, 96, 160, 224), A2 = 40i, A3 =
            // 127, and fifth argument 31. The first A1 is 0xFFFFFFE0 and only reads as -32 when
            // taken as signed. The sixth and seventh arguments come from the words at 0x80180040 +
            // 4i and 0x80180054 + 4i. The second table begins where a five-word first table ends,
            // so a sixth pass would read into it.
            SetTexturedPrimRect_sel(c, m);
            
            // add     $a0, $fp, $zero
            c.A0 = c.FP;
            
            // jal     0x801B1D88
            c.RA = 2149237456u;
            
            // The offset 0x32 value is chosen from S7 before S7 is incremented: 8 on the first
            // pass and 4 on the other four. Offset 0x26 gets 16 on both paths.
            func_801B1D88(c, m);
            
            // addiu   $v0, $zero, 0xC
            c.V0 = 12u;
            
            // sh      $v0, 0x1A($fp)
            mem.WriteU16(c.FP + 26u, (ushort)c.V0);
            
            // addiu   $v0, $zero, 0x200
            c.V0 = 512u;
            
            // sh      $v0, 0xE($fp)
            mem.WriteU16(c.FP + 14u, (ushort)c.V0);
            
            // addiu   $v0, $zero, 0x10
            c.V0 = 16u;
            
            // bnez    $s7
            if (c.S7 != 0u)
            {
                // sh      $v0, 0x26($fp)
                mem.WriteU16(c.FP + 38u, (ushort)c.V0);
                
                // addiu   $v0, $zero, 4
                c.V0 = 4u;
            }
            else
            {
                // sh      $v0, 0x26($fp)
                mem.WriteU16(c.FP + 38u, (ushort)c.V0);
                
                // addiu   $v0, $zero, 8
                c.V0 = 8u;
            }
            
            // sh      $v0, 0x32($fp)
            mem.WriteU16(c.FP + 50u, (ushort)c.V0);
            
            // addiu   $s2, $s2, 0x28
            c.S2 = c.S2 + 40u;
            
            // addiu   $s1, $s1, 0x40
            c.S1 = c.S1 + 64u;
            
            // addiu   $s7, $s7, 1
            c.S7 = c.S7 + 1u;
            
            // slti    $v0, $s7, 5
            c.V0 = (uint)((int)c.S7 < 5 ? 1 : 0);
            
            // bnez    $v0
            if (c.V0 == 0u)
            {
                // The loop ends once S7 reaches 5, so the pass count and the table reads above
                // must change together.
                break;
            }
            
            // addiu   $s0, $s0, 8
            c.S0 = c.S0 + 8u;
        }
        
        // addiu   $s0, $s0, 8
        c.S0 = c.S0 + 8u;
        
        // addiu   $a0, $zero, 4
        c.A0 = 4u;
        
        // addiu   $a1, $zero, 4
        c.A1 = 4u;
        
        // lui     $v0, 0x8004
        c.V0 = 2147745792u;
        
        // lw      $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        
        // add     $s7, $zero, $zero
        c.S7 = 0u;
        
        // jalr    $v0
        c.RA = 2149237552u;
        
        // A1 = 4 asks for a chain of four entries. The blocks below fill them in order, following
        // the link word at offset 0 each time. No link is compared with zero, so the chain must
        // hold at least four entries. S7 is reset to 0 here for the three-pass loop further down.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $t4, 0x8008
        c.T4 = 2148007936u;
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x50B8($at)
        mem.WriteU32(c.At - 20664u, c.V0);
        
        // addiu   $t4, $t4, 0x6FEC
        c.T4 = c.T4 + 28652u;
        
        // addu    $fp, $v1, $t4
        c.FP = c.V1 + c.T4;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $a1, $zero, 0x20
        c.A1 = 32u;
        
        // addiu   $a2, $zero, 0xB0
        c.A2 = 176u;
        
        // addiu   $a3, $zero, 0x10
        c.A3 = 16u;
        
        // addiu   $s1, $zero, 0x10
        c.S1 = 16u;
        
        // addiu   $s0, $zero, 0xA0
        c.S0 = 160u;
        
        // addiu   $t4, $zero, 0x50
        c.T4 = 80u;
        
        // sw      $s1, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S1);
        
        // sw      $s0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S0);
        
        // sw      $t4, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.T4);
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149237644u;
        // All four entries of this chain get (32, 176, 16, 16, 160) and differ only in the seventh
        // argument: 80, 112, 96 and 128 in chain order. S1 = 16 and S0 = 160 sit in saved
        // registers, so the later calls store them again without reloading.
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149237652u;
        // S3 = 12, S4 = 0x200 and S2 = 16 are set after this call and serve the field writes of
        // all four chained entries and of the two single entries after them. Only the third
        // chained entry puts 0x202 in place of S4 at offset 0xE.
        func_801B1D88(c, m);
        
        // addiu   $a1, $zero, 0x20
        c.A1 = 32u;
        
        // addiu   $a2, $zero, 0xB0
        c.A2 = 176u;
        
        // addiu   $s3, $zero, 0xC
        c.S3 = 12u;
        
        // addiu   $s4, $zero, 0x200
        c.S4 = 512u;
        
        // addiu   $s2, $zero, 0x10
        c.S2 = 16u;
        
        // addiu   $a3, $zero, 0x10
        c.A3 = 16u;
        
        // sh      $s3, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S3);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s2, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S2);
        
        // sh      $zero, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)0);
        
        // lw      $fp, 0x0($fp)
        c.FP = mem.ReadU32(c.FP);
        
        // addiu   $v0, $zero, 0x70
        c.V0 = 112u;
        
        // sw      $s1, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S1);
        
        // sw      $s0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S0);
        
        // sw      $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149237720u;
        // FP now names the second entry, read from offset 0 of the first. A0 is set from the new
        // FP. A1 to A3 are loaded again above because argument registers are not preserved across
        // the earlier calls.
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149237728u;
        func_801B1D88(c, m);
        
        // addiu   $a1, $zero, 0x20
        c.A1 = 32u;
        
        // addiu   $a2, $zero, 0xB0
        c.A2 = 176u;
        
        // addiu   $a3, $zero, 0x10
        c.A3 = 16u;
        
        // sh      $s3, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S3);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s2, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S2);
        
        // sh      $zero, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)0);
        
        // lw      $fp, 0x0($fp)
        c.FP = mem.ReadU32(c.FP);
        
        // addiu   $v0, $zero, 0x60
        c.V0 = 96u;
        
        // sw      $s1, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S1);
        
        // sw      $s0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S0);
        
        // sw      $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149237784u;
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149237792u;
        // For the third entry, offset 0xE gets 0x202 from T4 instead of S4. The fourth entry's
        // arguments follow, with a seventh argument of 128.
        func_801B1D88(c, m);
        
        // addiu   $a1, $zero, 0x20
        c.A1 = 32u;
        
        // addiu   $a2, $zero, 0xB0
        c.A2 = 176u;
        
        // addiu   $t4, $zero, 0x202
        c.T4 = 514u;
        
        // addiu   $a3, $zero, 0x10
        c.A3 = 16u;
        
        // sh      $s3, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S3);
        
        // sh      $t4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.T4);
        
        // sh      $s2, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S2);
        
        // sh      $zero, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)0);
        
        // lw      $fp, 0x0($fp)
        c.FP = mem.ReadU32(c.FP);
        
        // addiu   $v0, $zero, 0x80
        c.V0 = 128u;
        
        // sw      $s1, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S1);
        
        // sw      $s0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S0);
        
        // sw      $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149237852u;
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149237860u;
        // This is the last entry of the four-entry chain, and its link word is not read.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 4
        c.A0 = 4u;
        
        // sh      $s3, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S3);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s2, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S2);
        
        // sh      $zero, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)0);
        
        // lui     $v0, 0x8004
        c.V0 = 2147745792u;
        
        // lw      $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149237900u;
        
        // This is a single entry stored at 0x801BAF50, called with (112, 48, 160, 48, 0, 80).
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $t4, 0x8008
        c.T4 = 2148007936u;
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x50B0($at)
        mem.WriteU32(c.At - 20656u, c.V0);
        
        // addiu   $t4, $t4, 0x6FEC
        c.T4 = c.T4 + 28652u;
        
        // addu    $fp, $v1, $t4
        c.FP = c.V1 + c.T4;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $a1, $zero, 0x70
        c.A1 = 112u;
        
        // addiu   $a2, $zero, 0x30
        c.A2 = 48u;
        
        // addiu   $a3, $zero, 0xA0
        c.A3 = 160u;
        
        // addiu   $v0, $zero, 0x30
        c.V0 = 48u;
        
        // addiu   $t4, $zero, 0x50
        c.T4 = 80u;
        
        // sw      $v0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.V0);
        
        // sw      $zero, 0x14($sp)
        mem.WriteU32(c.SP + 20u, 0u);
        
        // sw      $t4, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.T4);
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149237988u;
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149237996u;
        // S0 is reused here and now holds 8 rather than 160. That 8 goes to offset 0x32 of this
        // entry and of the next one.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 4
        c.A0 = 4u;
        
        // addiu   $t4, $zero, 0x202
        c.T4 = 514u;
        
        // addiu   $s0, $zero, 8
        c.S0 = 8u;
        
        // sh      $s3, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S3);
        
        // sh      $t4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.T4);
        
        // sh      $s2, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S2);
        
        // sh      $s0, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S0);
        
        // lui     $v0, 0x8004
        c.V0 = 2147745792u;
        
        // lw      $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149238044u;
        
        // This entry, stored at 0x801BAF58, receives (128, 72, 15, 15, 240, 240). The sixth and
        // seventh arguments are both stored from V0, so they stay equal.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $t4, 0x8008
        c.T4 = 2148007936u;
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x50A8($at)
        mem.WriteU32(c.At - 20648u, c.V0);
        
        // addiu   $t4, $t4, 0x6FEC
        c.T4 = c.T4 + 28652u;
        
        // addu    $fp, $v1, $t4
        c.FP = c.V1 + c.T4;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $a1, $zero, 0x80
        c.A1 = 128u;
        
        // addiu   $a2, $zero, 0x48
        c.A2 = 72u;
        
        // addiu   $a3, $zero, 0xF
        c.A3 = 15u;
        
        // addiu   $v0, $zero, 0xF
        c.V0 = 15u;
        
        // sw      $v0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.V0);
        
        // addiu   $v0, $zero, 0xF0
        c.V0 = 240u;
        
        // sw      $v0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.V0);
        
        // sw      $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149238132u;
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149238140u;
        // Offset 0x26 gets 48 here instead of S2's 16.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $v0, $zero, 0x30
        c.V0 = 48u;
        
        // sh      $s3, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S3);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $v0, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.V0);
        
        // sh      $s0, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S0);
        
        // lui     $v0, 0x8004
        c.V0 = 2147745792u;
        
        // lw      $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        
        // addiu   $a1, $zero, 3
        c.A1 = 3u;
        
        // jalr    $v0
        c.RA = 2149238184u;
        
        // A0 = 6 and A1 = 3 request three chained entries, whose index is stored at 0x801BAF60.
        // The registers loaded after the store hold the values shared by the three passes. V1 is
        // the only one that changes, by 128 per pass.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $t4, 0x8008
        c.T4 = 2148007936u;
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x50A0($at)
        mem.WriteU32(c.At - 20640u, c.V0);
        
        // addiu   $t4, $t4, 0x6FEC
        c.T4 = c.T4 + 28652u;
        
        // addu    $fp, $v1, $t4
        c.FP = c.V1 + c.T4;
        
        // addiu   $t3, $zero, 0x60
        c.T3 = 96u;
        
        // addiu   $a0, $zero, 0x78
        c.A0 = 120u;
        
        // addiu   $t2, $zero, 0x80
        c.T2 = 128u;
        
        // addiu   $t1, $zero, 2
        c.T1 = 2u;
        
        // addiu   $t0, $zero, 0xE0
        c.T0 = 224u;
        
        // addiu   $a3, $zero, 0x20
        c.A3 = 32u;
        
        // addiu   $a2, $zero, 0xD
        c.A2 = 13u;
        
        // addiu   $a1, $zero, 0x202
        c.A1 = 514u;
        
        // addiu   $v1, $zero, 0x30
        c.V1 = 48u;
        
        // Three passes fill the three chained entries, with S7 = 0, 1, 2. The halfword at offset 8
        // gets 48, 176 and 304, and offset 0xA gets 96. Byte 0xC gets S7 << 7 cut to 8 bits, which
        // is 0, 128 and 0. Pass 2 then takes the else branch and writes 224 to 0xC, 0 to 0xD and
        // 32 to 0x18 over its first values. S5 = 16 and S6 = 8 are set inside the body and stay
        // live after the loop. Every later offset 0x26 = 16 taken from S5 and offset 0x32 = 8
        // taken from S6 depends on this loop having run at least once.
        while (true)
        {
            // Interrupts.Poll runs at the top of each pass, before the pass's own stores.
            Interrupts.Poll(c, m);
            
            // sll     $v0, $s7, 7
            c.V0 = (uint)((int)(c.S7) << (int)(7u & 0x1F));
            
            // sh      $v1, 0x8($fp)
            mem.WriteU16(c.FP + 8u, (ushort)c.V1);
            
            // sh      $t3, 0xA($fp)
            mem.WriteU16(c.FP + 10u, (ushort)c.T3);
            
            // sb      $v0, 0xC($fp)
            mem.WriteU8(c.FP + 12u, (byte)c.V0);
            
            // sb      $a0, 0xD($fp)
            mem.WriteU8(c.FP + 13u, (byte)c.A0);
            
            // sb      $t2, 0x18($fp)
            mem.WriteU8(c.FP + 24u, (byte)c.T2);
            
            // bne     $s7, $t1
            if (c.S7 != c.T1)
            {
                // sb      $a0, 0x19($fp)
                mem.WriteU8(c.FP + 25u, (byte)c.A0);
            }
            else
            {
                // sb      $a0, 0x19($fp)
                mem.WriteU8(c.FP + 25u, (byte)c.A0);
                
                // sb      $t0, 0xC($fp)
                mem.WriteU8(c.FP + 12u, (byte)c.T0);
                
                // sb      $zero, 0xD($fp)
                mem.WriteU8(c.FP + 13u, (byte)0);
                
                // sb      $a3, 0x18($fp)
                mem.WriteU8(c.FP + 24u, (byte)c.A3);
            }
            
            // addiu   $s7, $s7, 1
            c.S7 = c.S7 + 1u;
            
            // addiu   $s5, $zero, 0x10
            c.S5 = 16u;
            
            // addiu   $s6, $zero, 8
            c.S6 = 8u;
            
            // slti    $v0, $s7, 3
            c.V0 = (uint)((int)c.S7 < 3 ? 1 : 0);
            
            // sh      $a2, 0x1A($fp)
            mem.WriteU16(c.FP + 26u, (ushort)c.A2);
            
            // sh      $a1, 0xE($fp)
            mem.WriteU16(c.FP + 14u, (ushort)c.A1);
            
            // sh      $s5, 0x26($fp)
            mem.WriteU16(c.FP + 38u, (ushort)c.S5);
            
            // sh      $s6, 0x32($fp)
            mem.WriteU16(c.FP + 50u, (ushort)c.S6);
            
            // lw      $fp, 0x0($fp)
            c.FP = mem.ReadU32(c.FP);
            
            // bnez    $v0
            if (c.V0 == 0u)
            {
                // The link at offset 0 is also read on the last pass, so the third entry's link
                // word must be readable. FP is rebuilt from the next index before it is used
                // again.
                break;
            }
            
            // addiu   $v1, $v1, 0x80
            c.V1 = c.V1 + 128u;
        }
        
        // addiu   $v1, $v1, 0x80
        c.V1 = c.V1 + 128u;
        
        // addiu   $a0, $zero, 4
        c.A0 = 4u;
        
        // lui     $s0, 0x8004
        c.S0 = 2147745792u;
        
        // addiu   $s0, $s0, -0x3848
        c.S0 = c.S0 - 14408u;
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149238384u;
        
        // From here S0 keeps the address 0x8003C7B8 and S1 keeps the base 0x80086FEC until the
        // epilogue. The function pointer is read again through S0 before every call instead of
        // being held, so a new value stored there between calls takes effect.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $s1, 0x8008
        c.S1 = 2148007936u;
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5098($at)
        mem.WriteU32(c.At - 20632u, c.V0);
        
        // addiu   $s1, $s1, 0x6FEC
        c.S1 = c.S1 + 28652u;
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $a1, $zero, 0x40
        c.A1 = 64u;
        
        // addiu   $a2, $zero, 0x68
        c.A2 = 104u;
        
        // addiu   $a3, $zero, 0x20
        c.A3 = 32u;
        
        // addiu   $v0, $zero, 0x20
        c.V0 = 32u;
        
        // sw      $v0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.V0);
        
        // addiu   $v0, $zero, 0x48
        c.V0 = 72u;
        
        // sw      $zero, 0x14($sp)
        mem.WriteU32(c.SP + 20u, 0u);
        
        // sw      $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149238472u;
        // This entry, stored at 0x801BAF68, receives (64, 104, 32, 32, 0, 72).
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149238480u;
        // S4 is reloaded as 13 for offset 0x1A, and offset 0xE gets 0x204. Offset 0x32 takes S6 =
        // 8, which was set inside the three-pass loop.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 4
        c.A0 = 4u;
        
        // addiu   $s4, $zero, 0xD
        c.S4 = 13u;
        
        // addiu   $v0, $zero, 0x204
        c.V0 = 516u;
        
        // sh      $s4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S4);
        
        // sh      $v0, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.V0);
        
        // addiu   $v0, $zero, 0x30
        c.V0 = 48u;
        
        // sh      $v0, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.V0);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149238528u;
        
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $a1, $zero, 0x68
        c.A1 = 104u;
        
        // addiu   $a2, $zero, 0x58
        c.A2 = 88u;
        
        // addiu   $a3, $zero, 0xB0
        c.A3 = 176u;
        
        // addiu   $t4, $zero, 0x50
        c.T4 = 80u;
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5090($at)
        mem.WriteU32(c.At - 20624u, c.V0);
        
        // sw      $t4, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.T4);
        
        // sw      $zero, 0x14($sp)
        mem.WriteU32(c.SP + 20u, 0u);
        
        // sw      $zero, 0x18($sp)
        mem.WriteU32(c.SP + 24u, 0u);
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149238604u;
        // This entry, stored at 0x801BAF70, receives (104, 88, 176, 80, 0, 0).
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149238612u;
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $t4, $zero, 0xC
        c.T4 = 12u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // addiu   $t4, $zero, 0x202
        c.T4 = 514u;
        
        // sh      $t4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.T4);
        
        // sh      $s5, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S5);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 8
        c.A1 = 8u;
        
        // jalr    $v0
        c.RA = 2149238656u;
        
        // A0 = 6 and A1 = 8 request eight entries. Only the sign-extended index is stored, at
        // 0x801BAF78, and none of the entries is filled here. A0 = 12 is loaded ahead of that
        // store, and with A1 = 0 it forms the arguments to func_801AC084.
        Dispatcher.Call(c, m, c.V0);
        
        // addiu   $a0, $zero, 0xC
        c.A0 = 12u;
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5088($at)
        mem.WriteU32(c.At - 20616u, c.V0);
        
        // add     $a1, $zero, $zero
        c.A1 = 0u;
        
        // jal     0x801AC084
        c.RA = 2149238684u;
        func_801AC084(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149238704u;
        
        // This entry is filled by direct writes rather than by SetTexturedPrimRect_sel. The
        // halfwords at 8 and 0xA get 24 and 56, and the bytes at 0xC, 0xD, 0x18 and 0x19 get 176,
        // 0, 80 and 120. S3 = 80 and S2 = 120 are loaded here and reused by the next entry.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5080($at)
        mem.WriteU32(c.At - 20608u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $v0, $zero, 0x18
        c.V0 = 24u;
        
        // addiu   $t4, $zero, 0x38
        c.T4 = 56u;
        
        // sh      $v0, 0x8($fp)
        mem.WriteU16(c.FP + 8u, (ushort)c.V0);
        
        // addiu   $v0, $zero, 0xB0
        c.V0 = 176u;
        
        // addiu   $s3, $zero, 0x50
        c.S3 = 80u;
        
        // addiu   $s2, $zero, 0x78
        c.S2 = 120u;
        
        // sh      $t4, 0xA($fp)
        mem.WriteU16(c.FP + 10u, (ushort)c.T4);
        
        // sb      $v0, 0xC($fp)
        mem.WriteU8(c.FP + 12u, (byte)c.V0);
        
        // sb      $zero, 0xD($fp)
        mem.WriteU8(c.FP + 13u, (byte)0);
        
        // sb      $s3, 0x18($fp)
        mem.WriteU8(c.FP + 24u, (byte)c.S3);
        
        // sb      $s2, 0x19($fp)
        mem.WriteU8(c.FP + 25u, (byte)c.S2);
        
        // jal     0x801B1D88
        c.RA = 2149238796u;
        // A0 was set to FP before the direct writes, and those writes leave it unchanged, so
        // func_801B1D88 gets this entry.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $t4, $zero, 0xC
        c.T4 = 12u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // addiu   $t4, $zero, 0x202
        c.T4 = 514u;
        
        // sh      $t4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.T4);
        
        // sh      $s5, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S5);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149238840u;
        
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5078($at)
        mem.WriteU32(c.At - 20600u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $v0, $zero, 0x118
        c.V0 = 280u;
        
        // addiu   $t4, $zero, 0x38
        c.T4 = 56u;
        
        // sh      $t4, 0xA($fp)
        mem.WriteU16(c.FP + 10u, (ushort)c.T4);
        
        // addiu   $t4, $zero, 0x90
        c.T4 = 144u;
        
        // sh      $v0, 0x8($fp)
        mem.WriteU16(c.FP + 8u, (ushort)c.V0);
        
        // sb      $t4, 0xC($fp)
        mem.WriteU8(c.FP + 12u, (byte)c.T4);
        
        // sb      $zero, 0xD($fp)
        mem.WriteU8(c.FP + 13u, (byte)0);
        
        // sb      $s3, 0x18($fp)
        mem.WriteU8(c.FP + 24u, (byte)c.S3);
        
        // sb      $s2, 0x19($fp)
        mem.WriteU8(c.FP + 25u, (byte)c.S2);
        
        // jal     0x801B1D88
        c.RA = 2149238924u;
        // This entry at 0x801BAF88 repeats the previous layout, except that offset 8 is 280 and
        // byte 0xC is 144. Its offset 0x1A value of 13 comes from S4, which was set at the entry
        // stored at 0x801BAF68.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $t4, $zero, 0x202
        c.T4 = 514u;
        
        // sh      $s4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.S4);
        
        // sh      $t4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.T4);
        
        // sh      $s5, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S5);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149238964u;
        
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5070($at)
        mem.WriteU32(c.At - 20592u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $v0, $zero, 0x94
        c.V0 = 148u;
        
        // sh      $v0, 0x8($fp)
        mem.WriteU16(c.FP + 8u, (ushort)c.V0);
        
        // addiu   $v0, $zero, 0x40
        c.V0 = 64u;
        
        // sb      $v0, 0xD($fp)
        mem.WriteU8(c.FP + 13u, (byte)c.V0);
        
        // addiu   $v0, $zero, 0xD0
        c.V0 = 208u;
        
        // sb      $v0, 0x18($fp)
        mem.WriteU8(c.FP + 24u, (byte)c.V0);
        
        // addiu   $v0, $zero, 0x20
        c.V0 = 32u;
        
        // sh      $s5, 0xA($fp)
        mem.WriteU16(c.FP + 10u, (ushort)c.S5);
        
        // sb      $zero, 0xC($fp)
        mem.WriteU8(c.FP + 12u, (byte)0);
        
        // sb      $v0, 0x19($fp)
        mem.WriteU8(c.FP + 25u, (byte)c.V0);
        
        // jal     0x801B1D88
        c.RA = 2149239052u;
        // Offset 8 is 148 and offset 0xA is S5 = 16. The bytes at 0xC, 0xD, 0x18 and 0x19 are 0,
        // 64, 208 and 32. After this call S4 changes from 13 to 417 (0x1A1). That value supplies
        // offset 0xE here and for the three later directly written entries.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $t4, $zero, 6
        c.T4 = 6u;
        
        // addiu   $s4, $zero, 0x1A1
        c.S4 = 417u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s5, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S5);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149239096u;
        
        // The halfwords at 8 and 0xA are 160 and 96, and the bytes at 0xC, 0xD, 0x18 and 0x19 are
        // 0, 96, 112 and 48. S2 is reloaded as 96 and reused as offset 8 of the next entry.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5068($at)
        mem.WriteU32(c.At - 20584u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $t4, $zero, 0xA0
        c.T4 = 160u;
        
        // sh      $t4, 0x8($fp)
        mem.WriteU16(c.FP + 8u, (ushort)c.T4);
        
        // addiu   $s2, $zero, 0x60
        c.S2 = 96u;
        
        // addiu   $v0, $zero, 0x60
        c.V0 = 96u;
        
        // addiu   $t4, $zero, 0x70
        c.T4 = 112u;
        
        // sh      $s2, 0xA($fp)
        mem.WriteU16(c.FP + 10u, (ushort)c.S2);
        
        // sb      $t4, 0x18($fp)
        mem.WriteU8(c.FP + 24u, (byte)c.T4);
        
        // addiu   $t4, $zero, 0x30
        c.T4 = 48u;
        
        // sb      $zero, 0xC($fp)
        mem.WriteU8(c.FP + 12u, (byte)0);
        
        // sb      $v0, 0xD($fp)
        mem.WriteU8(c.FP + 13u, (byte)c.V0);
        
        // sb      $t4, 0x19($fp)
        mem.WriteU8(c.FP + 25u, (byte)c.T4);
        
        // jal     0x801B1D88
        c.RA = 2149239188u;
        // S3 becomes 32 after this call, and offset 0x26 of this entry and of the two later
        // directly written entries comes from it.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $t4, $zero, 6
        c.T4 = 6u;
        
        // addiu   $s3, $zero, 0x20
        c.S3 = 32u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s3, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S3);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149239232u;
        
        // The halfwords at 8 and 0xA are 96 and 192, and the bytes at 0xC, 0xD, 0x18 and 0x19 are
        // 0, 144, 1 and 16.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5060($at)
        mem.WriteU32(c.At - 20576u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $v0, $zero, 0xC0
        c.V0 = 192u;
        
        // addiu   $t4, $zero, 0x90
        c.T4 = 144u;
        
        // sh      $v0, 0xA($fp)
        mem.WriteU16(c.FP + 10u, (ushort)c.V0);
        
        // addiu   $v0, $zero, 1
        c.V0 = 1u;
        
        // sb      $v0, 0x18($fp)
        mem.WriteU8(c.FP + 24u, (byte)c.V0);
        
        // addiu   $v0, $zero, 0x10
        c.V0 = 16u;
        
        // sh      $s2, 0x8($fp)
        mem.WriteU16(c.FP + 8u, (ushort)c.S2);
        
        // sb      $zero, 0xC($fp)
        mem.WriteU8(c.FP + 12u, (byte)0);
        
        // sb      $t4, 0xD($fp)
        mem.WriteU8(c.FP + 13u, (byte)c.T4);
        
        // sb      $v0, 0x19($fp)
        mem.WriteU8(c.FP + 25u, (byte)c.V0);
        
        // jal     0x801B1D88
        c.RA = 2149239320u;
        // Unlike its neighbours, this entry gets 0 at offset 0x32.
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 4
        c.A0 = 4u;
        
        // addiu   $t4, $zero, 6
        c.T4 = 6u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s3, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S3);
        
        // sh      $zero, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)0);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 2
        c.A1 = 2u;
        
        // jalr    $v0
        c.RA = 2149239360u;
        
        // A1 = 2 requests a chain of two entries. Both go through SetTexturedPrimRect_sel, and the
        // second is reached through the link at offset 0 of the first.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5058($at)
        mem.WriteU32(c.At - 20568u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $a1, $zero, 0x68
        c.A1 = 104u;
        
        // addiu   $a2, $zero, 0x30
        c.A2 = 48u;
        
        // addiu   $a3, $zero, 0xB0
        c.A3 = 176u;
        
        // addiu   $t4, $zero, 0x50
        c.T4 = 80u;
        
        // sw      $t4, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.T4);
        
        // sw      $zero, 0x14($sp)
        mem.WriteU32(c.SP + 20u, 0u);
        
        // sw      $zero, 0x18($sp)
        mem.WriteU32(c.SP + 24u, 0u);
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149239436u;
        // The first entry of the pair receives (104, 48, 176, 80, 0, 0).
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149239444u;
        func_801B1D88(c, m);
        
        // addiu   $a1, $zero, 0xA8
        c.A1 = 168u;
        
        // addiu   $a2, $zero, 0x80
        c.A2 = 128u;
        
        // addiu   $a3, $zero, 0x30
        c.A3 = 48u;
        
        // addiu   $t4, $zero, 0xC
        c.T4 = 12u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // addiu   $t4, $zero, 0x202
        c.T4 = 514u;
        
        // sh      $t4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.T4);
        
        // sh      $s5, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S5);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $fp, 0x0($fp)
        c.FP = mem.ReadU32(c.FP);
        
        // addiu   $v0, $zero, 0x10
        c.V0 = 16u;
        
        // sw      $v0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.V0);
        
        // addiu   $v0, $zero, 0xB0
        c.V0 = 176u;
        
        // sw      $v0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.V0);
        
        // addiu   $v0, $zero, 0x80
        c.V0 = 128u;
        
        // sw      $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     SetTexturedPrimRect_sel
        c.RA = 2149239516u;
        // The second entry of the pair receives (168, 128, 48, 16, 176, 128), and later gets 0x200
        // at offset 0xE.
        SetTexturedPrimRect_sel(c, m);
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // jal     0x801B1D88
        c.RA = 2149239524u;
        func_801B1D88(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // addiu   $t4, $zero, 0xC
        c.T4 = 12u;
        
        // addiu   $v0, $zero, 0x200
        c.V0 = 512u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // sh      $v0, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.V0);
        
        // sh      $s5, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S5);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 8
        c.A1 = 8u;
        
        // jalr    $v0
        c.RA = 2149239568u;
        
        // As at the earlier eight-entry request, only the index is kept, at 0x801BAFB0.
        // func_801AC084 then gets A0 = 19 and A1 = 0xFFFFFFD8, which is -40 when read as signed.
        Dispatcher.Call(c, m, c.V0);
        
        // addiu   $a0, $zero, 0x13
        c.A0 = 19u;
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5050($at)
        mem.WriteU32(c.At - 20560u, c.V0);
        
        // addiu   $a1, $zero, -0x28
        c.A1 = 4294967256u;
        
        // jal     0x801AC084
        c.RA = 2149239596u;
        func_801AC084(c, m);
        
        // addiu   $a0, $zero, 6
        c.A0 = 6u;
        
        // lw      $v0, 0x0($s0)
        c.V0 = mem.ReadU32(c.S0);
        
        // addiu   $a1, $zero, 1
        c.A1 = 1u;
        
        // jalr    $v0
        c.RA = 2149239616u;
        
        // The halfwords at 8 and 0xA are 160 and 56, and the bytes at 0xC, 0xD, 0x18 and 0x19 are
        // 0, 160, 112 and 48. Its index is the last one stored, at 0x801BAFB8.
        Dispatcher.Call(c, m, c.V0);
        
        // sll     $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) << (int)(16u & 0x1F));
        
        // sra     $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> (int)(16u & 0x1F));
        
        // sll     $v1, $v0, 1
        c.V1 = (uint)((int)(c.V0) << (int)(1u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // addu    $v1, $v1, $v0
        c.V1 = (uint)((int)c.V1 + (int)c.V0);
        
        // sll     $v1, $v1, 2
        c.V1 = (uint)((int)(c.V1) << (int)(2u & 0x1F));
        
        // lui     $at, 0x801C
        c.At = 2149318656u;
        
        // sw      $v0, -0x5048($at)
        mem.WriteU32(c.At - 20552u, c.V0);
        
        // addu    $fp, $v1, $s1
        c.FP = c.V1 + c.S1;
        
        // add     $a0, $fp, $zero
        c.A0 = c.FP;
        
        // addiu   $t4, $zero, 0xA0
        c.T4 = 160u;
        
        // sh      $t4, 0x8($fp)
        mem.WriteU16(c.FP + 8u, (ushort)c.T4);
        
        // addiu   $t4, $zero, 0x38
        c.T4 = 56u;
        
        // addiu   $v0, $zero, 0xA0
        c.V0 = 160u;
        
        // sh      $t4, 0xA($fp)
        mem.WriteU16(c.FP + 10u, (ushort)c.T4);
        
        // addiu   $t4, $zero, 0x70
        c.T4 = 112u;
        
        // sb      $t4, 0x18($fp)
        mem.WriteU8(c.FP + 24u, (byte)c.T4);
        
        // addiu   $t4, $zero, 0x30
        c.T4 = 48u;
        
        // sb      $zero, 0xC($fp)
        mem.WriteU8(c.FP + 12u, (byte)0);
        
        // sb      $v0, 0xD($fp)
        mem.WriteU8(c.FP + 13u, (byte)c.V0);
        
        // sb      $t4, 0x19($fp)
        mem.WriteU8(c.FP + 25u, (byte)c.T4);
        
        // jal     0x801B1D88
        c.RA = 2149239708u;
        func_801B1D88(c, m);
        
        // addiu   $t4, $zero, 6
        c.T4 = 6u;
        
        // sh      $t4, 0x1A($fp)
        mem.WriteU16(c.FP + 26u, (ushort)c.T4);
        
        // sh      $s4, 0xE($fp)
        mem.WriteU16(c.FP + 14u, (ushort)c.S4);
        
        // sh      $s3, 0x26($fp)
        mem.WriteU16(c.FP + 38u, (ushort)c.S3);
        
        // sh      $s6, 0x32($fp)
        mem.WriteU16(c.FP + 50u, (ushort)c.S6);
        
        // lw      $ra, 0x44($sp)
        c.RA = mem.ReadU32(c.SP + 68u);
        
        // lw      $fp, 0x40($sp)
        c.FP = mem.ReadU32(c.SP + 64u);
        
        // lw      $s7, 0x3C($sp)
        c.S7 = mem.ReadU32(c.SP + 60u);
        
        // lw      $s6, 0x38($sp)
        c.S6 = mem.ReadU32(c.SP + 56u);
        
        // lw      $s5, 0x34($sp)
        c.S5 = mem.ReadU32(c.SP + 52u);
        
        // lw      $s4, 0x30($sp)
        c.S4 = mem.ReadU32(c.SP + 48u);
        
        // lw      $s3, 0x2C($sp)
        c.S3 = mem.ReadU32(c.SP + 44u);
        
        // lw      $s2, 0x28($sp)
        c.S2 = mem.ReadU32(c.SP + 40u);
        
        // lw      $s1, 0x24($sp)
        c.S1 = mem.ReadU32(c.SP + 36u);
        
        // lw      $s0, 0x20($sp)
        c.S0 = mem.ReadU32(c.SP + 32u);
        
        // jr     $ra
        c.SP = c.SP + 72u;
        // SP is raised by 72 only after every saved register has been read back, so those reads
        // still use the frame's offsets. A change to the frame size must update the prologue, the
        // save offsets and this restore together.
        return;
    }
}
