using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
// ===== UnknownEntId48 =====
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnknownEntId48(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    // If bit 1 of the word at 0x80072F2C is clear, the entity is destroyed and nothing else runs
    // this call.
    c.V0 = 0x80070000u;                            // lui v0, 0x8007
    c.V0 = mem.ReadU32(c.V0 + 0x2F2Cu);                // lw v0, 0x2f2c(v0)
    // s0 and s1 must survive the calls below, so the entity pointer and byte 0x30 live there; both
    // registers are restored at exit.
    c.SP = c.SP - 0x20u;                            // addiu sp, sp, -0x20
    mem.WriteU32(c.SP + 0x10u, c.S0);              // sw s0, 0x10(sp)
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x18u, c.RA);                 // sw ra, 0x18(sp)
    mem.WriteU32(c.SP + 0x14u, c.S1);                  // sw s1, 0x14(sp)
    // Byte 0x30 is read once, before any call, so a change to it by a callee is not seen until the
    // next call. Nonzero values are 1-based table indexes; 0 selects the averaged position
    // instead.
    c.S1 = mem.ReadU8(c.S0 + 0x30u);                // lbu s1, 0x30(s0)
    c.V0 = c.V0 & 0x2u;
    if (c.V0 == 0u)                            // beqz v0
    {
        c.RA = 0x801237BC;                         // jal DestroyEntity_dra
        DestroyEntity_dra(c, m);
    }
    else
    {
        // If IsRelicActive(9) returns nonzero, halfword 0x3C is set to 2; otherwise it is set to
        // 0.
        c.A0 = 0x00000009u;                        // addiu a0, zero, 0x09
        c.RA = 0x801237CC;                         // jal IsRelicActive
        IsRelicActive(c, m);
        if (c.V0 != 0u)                            // bne v0, zero, L_80123D94
        {
            c.V0 = 0x00000002u;                    // addiu v0, zero, 0x02
        }
        else
        {
            c.V0 = 0x00000002u;                    // addiu v0, zero, 0x02
            mem.WriteU16(c.S0 + 0x3Cu, 0);                      // sh zero, 0x3c(s0)
            goto L_80123D94;
        }
        mem.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);                   // sh v0, 0x3c(s0)
L_80123D94:
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);                  // lhu v0, 0x2c(s0)
        if (c.V0 != 0u)                            // bne v0, zero
        {
            c.A0 = c.S0;                           // addu a0, s0, zero
        }
        else
        {
            c.A0 = c.S0;                           // addu a0, s0, zero
            c.A1 = 0x0000000Cu;                    // addiu a1, zero, 0x0c
            c.RA = 0x801237F8;                     // jal func_8011A328
            func_8011A328(c, m);
            c.V0 = 0x00000004u;                    // addiu v0, zero, 0x04
            mem.WriteU16(c.S0 + 0x3Au, (ushort)c.V0);                   // sh v0, 0x3a(s0)
            c.V0 = 0x00000008u;                    // addiu v0, zero, 0x08
            // Bytes 0x46 and 0x47 get 8 here; on the averaged path below they are overwritten with
            // 0x1C in the same call.
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);                      // sb v0, 0x47(s0)
            mem.WriteU8(c.S0 + 0x46u, (byte)c.V0);                      // sb v0, 0x46(s0)
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);                  // lhu v0, 0x2c(s0)
            c.V1 = 0x04020000u;                    // lui v1, 0x0402
            mem.WriteU32(c.S0 + 0x34u, c.V1);                  // sw v1, 0x34(s0)
            c.V0 = c.V0 + 1u;                      // addiu v0, v0, 0x01
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);                   // sh v0, 0x2c(s0)
        }
        if (c.S1 != 0u)                            // bnez s1
        {
            c.V1 = c.S1 - 1u;                      // addiu v1, s1, -0x01
        }
        else
        {
            c.V1 = c.S1 - 1u;                      // addiu v1, s1, -0x01
            c.V0 = 0x80070000u;                    // lui v0, 0x8007
            // x = (a + b) / 2 rounded toward zero: srl 31 adds 1 to a negative sum before the
            // arithmetic shift. Example: 100 + 61 = 161 gives 80, while -3 + 0 gives -1 where a
            // bare shift would give -2.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DAu);                 // lh v0, 0x33da(v0)
            c.V1 = 0x80070000u;                    // lui v1, 0x8007
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3F9Au);                 // lh v1, 0x3f9a(v1)
            c.V0 = c.V0 + c.V1;                    // addu v0, v0, v1
            c.V1 = c.V0 >> 31;  // srl v1, v0, 31
            c.V0 = c.V0 + c.V1;                    // addu v0, v0, v1
            c.V0 = (uint)((int)c.V0 >> 1);  // sra v0, v0, 1
            mem.WriteU16(c.S0 + 0x02u, (ushort)c.V0);                   // sh v0, 0x02(s0)
            c.V0 = 0x80070000u;                    // lui v0, 0x8007
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DEu);                 // lh v0, 0x33de(v0)
            c.A0 = 0x80070000u;                    // lui a0, 0x8007
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x3F9Eu);                 // lh a0, 0x3f9e(a0)
            c.V1 = 0x0000001Cu;                    // addiu v1, zero, 0x1c
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V1);                      // sb v1, 0x47(s0)
            mem.WriteU8(c.S0 + 0x46u, (byte)c.V1);                      // sb v1, 0x46(s0)
            c.V0 = c.V0 + c.A0;                    // addu v0, v0, a0
            c.V1 = c.V0 >> 31;  // srl v1, v0, 31
            c.V0 = c.V0 + c.V1;                    // addu v0, v0, v1
            c.V0 = (uint)((int)c.V0 >> 1);  // sra v0, v0, 1
            goto L_80123E54;
        }
        // The table stride is 20 bytes: ((i<<2)+i)<<2 = 20i, with i = byte 0x30 - 1. For byte 0x30
        // = 3, X is read from 0x80138096+40 and Y from 0x8013809A+40.
        c.V0 = c.V1 << 2;                          // sll v0, v1, 2
        c.V0 = c.V0 + c.V1;                        // addu v0, v0, v1
        c.V0 = c.V0 << 2;                          // sll v0, v0, 2
        c.At = 0x80140000u;                        // lui at, 0x8014
        c.At = c.At + c.V0;                        // addu at, at, v0
        c.V1 = mem.ReadU16(c.At - 0x7F6A);              // lhu v1, -0x7f6a(at)
        mem.WriteU16(c.S0 + 0x02u, (ushort)c.V1);                   // sh v1, 0x02(s0)
        c.At = 0x80140000u;                        // lui at, 0x8014
        c.At = c.At + c.V0;                        // addu at, at, v0
        c.V0 = mem.ReadU16(c.At - 0x7F66);              // lhu v0, -0x7f66(at)
// Both paths store Y into halfword 0x06.
L_80123E54:
        mem.WriteU16(c.S0 + 0x06u, (ushort)c.V0);                   // sh v0, 0x06(s0)
    }
    c.RA = mem.ReadU32(c.SP + 0x18u);                 // lw ra, 0x18(sp)
    c.S1 = mem.ReadU32(c.SP + 0x14u);                  // lw s1, 0x14(sp)
    c.S0 = mem.ReadU32(c.SP + 0x10u);                  // lw s0, 0x10(sp)
    c.SP = c.SP + 0x20u;                            // addiu sp, sp, 0x20
}

// ===== UnknownEntId49 =====
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnknownEntId49(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 0x18u;                            // addiu sp, sp, -0x18
    // The entity pointer stays in a1 because DestroyEntity_dra is the only call and sits on the
    // exit path, so no callee-saved register is needed.
    c.A1 = c.A0;
    c.V0 = 0x80070000u;                            // lui v0, 0x8007
    // Runs only when bit 0x01000000 of the word at 0x80072F2C is set and halfword 0x80073404
    // equals 0x2B; otherwise the entity is destroyed.
    c.V0 = mem.ReadU32(c.V0 + 0x2F2Cu);                // lw v0, 0x2f2c(v0)
    c.V1 = 0x01000000u;                            // lui v1, 0x0100
    c.V0 = c.V0 & c.V1;
    if (c.V0 == 0u)                            // beqz v0
    {
        mem.WriteU32(c.SP + 0x10u, c.RA);                 // sw ra, 0x10(sp)
    }
    else
    {
        mem.WriteU32(c.SP + 0x10u, c.RA);                 // sw ra, 0x10(sp)
        c.V1 = 0x80070000u;                        // lui v1, 0x8007
        c.V1 = mem.ReadU16(c.V1 + 0x3404u);              // lhu v1, 0x3404(v1)
        c.V0 = 0x0000002Bu;                        // addiu v0, zero, 0x2b
        if (c.V1 == c.V0)                          // beq v1, v0, L_80123F50
        {
            goto L_80123F50;
        }
    }
    c.A0 = c.A1;                                        // addu a0, a1, zero
    c.RA = 0x80123908;                             // jal DestroyEntity_dra
    DestroyEntity_dra(c, m);
    goto L_80124068;
L_80123F50:
    c.V0 = mem.ReadU16(c.A1 + 0x2Cu);                  // lhu v0, 0x2c(a1)
    // Setup when step 0x2C is 0 copies global halfwords into the entity (0x8007342C to 0x54,
    // 0x80073432 to 0x5A, 0x800733EE to 0x16, 0x800733EC to 0x14, 0x800733FC to 0x24). It also
    // sets 0x56 to 7 and 0x34 to 0x04060000, and advances the step.
    if (c.V0 != 0u)                            // bnez v0
    {
        c.V0 = 0x00000007u;                    // addiu v0, zero, 0x07
    }
    else
    {
        c.V0 = 0x00000007u;                    // addiu v0, zero, 0x07
        c.V1 = 0x80070000u;                    // lui v1, 0x8007
        c.V1 = mem.ReadU16(c.V1 + 0x342Cu);              // lhu v1, 0x342c(v1)
        mem.WriteU16(c.A1 + 0x56u, (ushort)c.V0);                   // sh v0, 0x56(a1)
        mem.WriteU16(c.A1 + 0x54u, (ushort)c.V1);                   // sh v1, 0x54(a1)
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x3432u);              // lhu v0, 0x3432(v0)
        // The step is read before its store at the end of setup, so 0x2C goes from 0 to 1.
        c.V1 = mem.ReadU16(c.A1 + 0x2Cu);                  // lhu v1, 0x2c(a1)
        mem.WriteU16(c.A1 + 0x5Au, (ushort)c.V0);                   // sh v0, 0x5a(a1)
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33EEu);              // lhu v0, 0x33ee(v0)
        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);                   // sh v0, 0x16(a1)
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33ECu);              // lhu v0, 0x33ec(v0)
        c.V1 = c.V1 + 1u;                      // addiu v1, v1, 0x01
        mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);                   // sh v0, 0x14(a1)
        c.A0 = 0x80070000u;                    // lui a0, 0x8007
        c.A0 = mem.ReadU16(c.A0 + 0x33FCu);              // lhu a0, 0x33fc(a0)
        c.V0 = 0x04060000u;                    // lui v0, 0x0406
        mem.WriteU32(c.A1 + 0x34u, c.V0);                  // sw v0, 0x34(a1)
        mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V1);                   // sh v1, 0x2c(a1)
        mem.WriteU16(c.A1 + 0x24u, (ushort)c.A0);                   // sh a0, 0x24(a1)
    }
    c.V0 = 0x80070000u;                            // lui v0, 0x8007
    c.V0 = mem.ReadU8(c.V0 + 0x33F1u);               // lbu v0, 0x33f1(v0)
    // Byte 0x19 receives only bit 3 of the global byte, so it holds 0 or 8.
    c.V0 = c.V0 & 0x8u;
    mem.WriteU8(c.A1 + 0x19u, (byte)c.V0);                      // sb v0, 0x19(a1)
    c.V0 = 0x80070000u;                            // lui v0, 0x8007
    c.V0 = mem.ReadU8(c.V0 + 0x3444u);               // lbu v0, 0x3444(v0)
    mem.WriteU8(c.A1 + 0x6Cu, (byte)c.V0);                      // sb v0, 0x6c(a1)
    c.V0 = 0x80070000u;                            // lui v0, 0x8007
    // The sign of 0x800733F6 is dropped. A magnitude of exactly 0x200 picks the near offsets (X
    // ±0x10, Y +9); any other value picks X ±0x18, Y +0x10.
    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33F6u);                 // lh v0, 0x33f6(v0)
    c.V1 = 0x00000200u;                            // addiu v1, zero, 0x200
    if ((int)c.V0 < 0)                         // bgez v0
    {
        c.V0 = 0u - c.V0;                      // subu v0, zero, v0
    }
    if (c.V0 == c.V1)                          // bne v0, v1
    {
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x340Au);              // lhu v0, 0x340a(v0)
        // The X offset is negative when halfword 0x8007340A is 0 and positive otherwise.
        if (c.V0 == 0u)                        // beqz v0
        {
            c.V1 = 0xFFFFFFF0u;                // addiu v1, zero, -0x10
        }
        else
        {
            c.V1 = 0xFFFFFFF0u;                // addiu v1, zero, -0x10
            c.V1 = 0x00000010u;                // addiu v1, zero, 0x10
        }
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33DAu);              // lhu v0, 0x33da(v0)
        // Sums are truncated to 16 bits on store, so wraparound matches signed halfword math: X =
        // 8 with -0x18 stores 0xFFF0, that is -16.
        c.V0 = c.V1 + c.V0;                    // addu v0, v1, v0
        mem.WriteU16(c.A1 + 0x02u, (ushort)c.V0);                   // sh v0, 0x02(a1)
        c.V1 = 0x80070000u;                    // lui v1, 0x8007
        c.V1 = mem.ReadU16(c.V1 + 0x33DEu);              // lhu v1, 0x33de(v1)
        c.V0 = 0x80040000u;                    // lui v0, 0x8004
        c.V0 = mem.ReadU32(c.V0 - 0x373Cu);                // lw v0, -0x373c(v0)
        c.V1 = c.V1 + 0x9u;                    // addiu v1, v1, 0x09
    }
    else
    {
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x340Au);              // lhu v0, 0x340a(v0)
        if (c.V0 == 0u)                        // beqz v0
        {
            c.V1 = 0xFFFFFFE8u;                // addiu v1, zero, -0x18
        }
        else
        {
            c.V1 = 0xFFFFFFE8u;                // addiu v1, zero, -0x18
            c.V1 = 0x00000018u;                // addiu v1, zero, 0x18
        }
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33DAu);              // lhu v0, 0x33da(v0)
        c.V0 = c.V1 + c.V0;                    // addu v0, v1, v0
        mem.WriteU16(c.A1 + 0x02u, (ushort)c.V0);                   // sh v0, 0x02(a1)
        c.V1 = 0x80070000u;                    // lui v1, 0x8007
        c.V1 = mem.ReadU16(c.V1 + 0x33DEu);              // lhu v1, 0x33de(v1)
        c.V0 = 0x80040000u;                    // lui v0, 0x8004
        c.V0 = mem.ReadU32(c.V0 - 0x373Cu);                // lw v0, -0x373c(v0)
        c.V1 = c.V1 + 0x10u;                   // addiu v1, v1, 0x10
    }
    // Y gains bit 1 of the word at 0x8003C8C4: a word of 6 adds 1, a word of 5 adds 0.
    c.V0 = c.V0 >> 1;                          // srl v0, v0, 1
    c.V0 = c.V0 & 0x1u;
    c.V1 = c.V1 + c.V0;                        // addu v1, v1, v0
    mem.WriteU16(c.A1 + 0x06u, (ushort)c.V1);                   // sh v1, 0x06(a1)
L_80124068:
    c.RA = mem.ReadU32(c.SP + 0x10u);                 // lw ra, 0x10(sp)
    c.SP = c.SP + 0x18u;                            // addiu sp, sp, 0x18
}

// ===== func_80123A60 =====
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80123A60(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 0x18u;                            // addiu sp, sp, -0x18
    mem.WriteU32(c.SP + 0x10u, c.S0);                  // sw s0, 0x10(sp)
    c.S0 = c.A0;                                        // addu s0, a0, zero
    c.V0 = 0x80070000u;                            // lui v0, 0x8007
    // The same flag bit as in UnknownEntId49 gates this entity; if it is clear, the entity is
    // destroyed.
    c.V0 = mem.ReadU32(c.V0 + 0x2F2Cu);                // lw v0, 0x2f2c(v0)
    c.V1 = 0x01000000u;                            // lui v1, 0x0100
    c.V0 = c.V0 & c.V1;
    if (c.V0 == 0u)                            // beqz v0
    {
        mem.WriteU32(c.SP + 0x14u, c.RA);                 // sw ra, 0x14(sp)
    }
    else
    {
        mem.WriteU32(c.SP + 0x14u, c.RA);                 // sw ra, 0x14(sp)
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        // The position is copied on every call, before the step check, so the setup call is placed
        // too.
        c.V0 = mem.ReadU16(c.V0 + 0x33DAu);                 // lhu v0, 0x33da(v0)
        c.V1 = mem.ReadU16(c.S0 + 0x2Cu);                  // lhu v1, 0x2c(s0)
        mem.WriteU16(c.S0 + 0x02u, (ushort)c.V0);                   // sh v0, 0x02(s0)
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33DEu);                 // lhu v0, 0x33de(v0)
        if (c.V1 != 0u)                        // bnez v1
        {
            mem.WriteU16(c.S0 + 0x06u, (ushort)c.V0);                   // sh v0, 0x06(s0)
        }
        else
        {
            mem.WriteU16(c.S0 + 0x06u, (ushort)c.V0);                   // sh v0, 0x06(s0)
            // Setup runs when step 0x2C is 0. The step is reread after func_8011A328(entity, 0xB)
            // and then incremented.
            c.A0 = c.S0;                               // addu a0, s0, zero
            c.A1 = 0x0000000Bu;                    // addiu a1, zero, 0x0b
            c.RA = 0x80123AB0;                         // jal func_8011A328
            func_8011A328(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);              // lhu v0, 0x2c(s0)
            c.V1 = 0x04060000u;                    // lui v1, 0x0406
            mem.WriteU32(c.S0 + 0x34u, c.V1);              // sw v1, 0x34(s0)
            c.V0 = c.V0 + 1u;                      // addiu v0, v0, 0x01
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);               // sh v0, 0x2c(s0)
        }
        c.V1 = 0x80070000u;                        // lui v1, 0x8007
        // Only values 5 and 6 keep the entity. Any other signed halfword at 0x8007342E falls
        // through to DestroyEntity_dra, even when the flag is set.
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x342Eu);             // lh v1, 0x342e(v1)
        c.V0 = 0x00000005u;                        // addiu v0, zero, 0x05
        if (c.V1 != c.V0)                          // bne v1, v0
        {
            c.V0 = 0x00000006u;                    // addiu v0, zero, 0x06
        }
        else
        {
            c.V0 = 0x00000006u;                    // addiu v0, zero, 0x06
            c.V0 = 0x0000000Cu;                    // addiu v0, zero, 0x0c
            mem.WriteU8(c.S0 + 0x46u, (byte)c.V0);                  // sb v0, 0x46(s0)
            c.V0 = 0x00000020u;                    // addiu v0, zero, 0x20
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);                  // sb v0, 0x47(s0)
            c.V0 = 0x0000001Cu;                    // addiu v0, zero, 0x1c
            mem.WriteU16(c.S0 + 0x10u, (ushort)c.V0);                // sh v0, 0x10(s0)
            // -0x0C is stored as the halfword 0xFFF4.
            c.V0 = 0xFFFFFFF4u;                    // addiu v0, zero, -0x0c
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);                // sh v0, 0x12(s0)
            goto L_80124354;
        }
        if (c.V1 != c.V0)                          // bne v1, v0
        {
            c.A0 = c.S0;                           // addu a0, s0, zero
        }
        else
        {
            c.A0 = c.S0;                           // addu a0, s0, zero
            c.V0 = 0x0000000Au;                    // addiu v0, zero, 0x0a
            mem.WriteU8(c.S0 + 0x46u, (byte)c.V0);                  // sb v0, 0x46(s0)
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);                  // sb v0, 0x47(s0)
            c.V0 = 0x0000001Cu;                    // addiu v0, zero, 0x1c
            mem.WriteU16(c.S0 + 0x10u, (ushort)c.V0);                // sh v0, 0x10(s0)
            c.V0 = 0x00000010u;                    // addiu v0, zero, 0x10
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);                // sh v0, 0x12(s0)
            goto L_80124354;
        }
    }
    c.RA = 0x80123B2C;                             // jal DestroyEntity_dra
    DestroyEntity_dra(c, m);
L_80124354:
    c.RA = mem.ReadU32(c.SP + 0x14u);                  // lw ra, 0x14(sp)
    c.S0 = mem.ReadU32(c.SP + 0x10u);                  // lw s0, 0x10(sp)
    c.SP = c.SP + 0x18u;                            // addiu sp, sp, 0x18
}

#if false // Left out of the build (see README): needs EntityPlayerBlinkWhite, which nothing defines
// ===== func_80123B40 =====
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80123B40(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    // Frame layout: the snapshot occupies sp+0x10..sp+0xCB, and s0, s1, s2 and ra are saved at
    // sp+0xD0..sp+0xDC.
    c.SP = c.SP - 0xE0u;                            // addiu sp, sp, -0xe0
    mem.WriteU32(c.SP + 0xD4u, c.S1);                  // sw s1, 0xd4(sp)
    c.S1 = c.A0;
    // Snapshot 0xBC bytes from 0x800733D8 into sp+0x10. Each pass copies 16 bytes, and the loop
    // stops once a2 reaches base+0xB0 (11 passes, 176 bytes); 12 more bytes follow the loop. The
    // copy ends at sp+0xCC, just below the saved s0 at sp+0xD0.
    c.A3 = c.SP + 0x10u;                        // addiu a3, sp, 0x10
    c.A2 = 0x80070000u;                            // lui a2, 0x8007
    c.A2 = c.A2 + 0x33D8u;
    c.T0 = c.A2 + 0xB0u;                        // addiu t0, a2, 0xb0
    mem.WriteU32(c.SP + 0xDCu, c.RA);                 // sw ra, 0xdc(sp)
    mem.WriteU32(c.SP + 0xD8u, c.S2);                  // sw s2, 0xd8(sp)
    mem.WriteU32(c.SP + 0xD0u, c.S0);                  // sw s0, 0xd0(sp)
    // Latch halfword 0x30 before it is overwritten with 0x2600 around each EntityPlayerBlinkWhite
    // call and written back afterwards. Its low 16 bits, sign-extended, later choose which fields
    // the sprite walk fills.
    c.S2 = mem.ReadU16(c.S1 + 0x30u);                  // lhu s2, 0x30(s1)
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + 0x0u);                   // lw v0, 0x0(a2)
        c.V1 = mem.ReadU32(c.A2 + 0x4u);                   // lw v1, 0x4(a2)
        c.A0 = mem.ReadU32(c.A2 + 0x8u);                   // lw a0, 0x8(a2)
        c.A1 = mem.ReadU32(c.A2 + 0xCu);                   // lw a1, 0xc(a2)
        mem.WriteU32(c.A3 + 0x0u, c.V0);                   // sw v0, 0x0(a3)
        mem.WriteU32(c.A3 + 0x4u, c.V1);                   // sw v1, 0x4(a3)
        mem.WriteU32(c.A3 + 0x8u, c.A0);                   // sw a0, 0x8(a3)
        mem.WriteU32(c.A3 + 0xCu, c.A1);                   // sw a1, 0xc(a3)
        c.A2 = c.A2 + 0x10u;                        // addiu a2, a2, 0x10
        if (c.A2 == c.T0)                          // bne a2, t0
        {
            break;
        }
        c.A3 = c.A3 + 0x10u;                    // addiu a3, a3, 0x10
    }
    // a3 was not advanced on the pass that broke out, so step it here to the slot for the trailing
    // 12 bytes.
    c.A3 = c.A3 + 0x10u;                        // addiu a3, a3, 0x10
    c.V0 = mem.ReadU32(c.A2 + 0x0u);                   // lw v0, 0x0(a2)
    c.V1 = mem.ReadU32(c.A2 + 0x4u);                   // lw v1, 0x4(a2)
    c.A0 = mem.ReadU32(c.A2 + 0x8u);                   // lw a0, 0x8(a2)
    mem.WriteU32(c.A3 + 0x0u, c.V0);                   // sw v0, 0x0(a3)
    mem.WriteU32(c.A3 + 0x4u, c.V1);                   // sw v1, 0x4(a3)
    mem.WriteU32(c.A3 + 0x8u, c.A0);                   // sw a0, 0x8(a3)
    c.V0 = mem.ReadU16(c.S1 + 0x2Cu);                  // lhu v0, 0x2c(s1)
    if (c.V0 != 0u)                            // bne v0, zero
    {
        c.A0 = c.S1;                           // addu a0, s1, zero
    }
    else
    {
        c.A0 = c.S1;                           // addu a0, s1, zero
        c.S0 = 0x80070000u;                    // lui s0, 0x8007
        c.S0 = c.S0 + 0x342Cu;                  // addiu s0, s0, 0x342c
        c.V0 = 0x00000001u;                    // addiu v0, zero, 0x01
        mem.WriteU16(c.S0 + 0x0u, (ushort)c.V0);                // sh v0, 0x0(s0)
        mem.WriteU16(c.S1 + 0x54u, (ushort)c.V0);                // sh v0, 0x54(s1)
        c.V0 = 0x0000009Fu;                    // addiu v0, zero, 0x9f
        c.At = 0x80070000u;                    // lui at, 0x8007
        mem.WriteU16(c.At + 0x342Eu, (ushort)c.V0);               // sh v0, 0x342e(at)
        mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);                // sh v0, 0x56(s1)
        c.V0 = 0x0000810Du;                    // ori v0, zero, 0x810d
        mem.WriteU16(c.S1 + 0x16u, (ushort)c.V0);                // sh v0, 0x16(s1)
        c.V0 = 0x0000000Cu;                    // addiu v0, zero, 0x0c
        mem.WriteU16(c.S1 + 0x5Au, (ushort)c.V0);                // sh v0, 0x5a(s1)
        c.V0 = 0x00002600u;                    // addiu v0, zero, 0x2600
        mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);                // sh v0, 0x30(s1)
        c.RA = 0x80123C00;                         // jal EntityPlayerBlinkWhite
        EntityPlayerBlinkWhite(c, m);
        // Rebase s0 from 0x8007342C down to 0x800733D8, the start of the block saved at entry. The
        // loop below writes all 0xBC saved bytes back. That also overwrites the 1 and 0x9F stored
        // to 0x8007342C and 0x8007342E above, so those global values exist only while
        // EntityPlayerBlinkWhite runs.
        c.S0 = c.S0 - 0x54u;                    // addiu s0, s0, -0x54
        c.A2 = c.SP + 0x10u;                    // addiu a2, sp, 0x10
        c.A3 = c.SP + 0xC0u;                    // addiu a3, sp, 0xc0
        mem.WriteU16(c.S1 + 0x30u, (ushort)c.S2);                // sh s2, 0x30(s1)
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0x0u);               // lw v0, 0x0(a2)
            c.V1 = mem.ReadU32(c.A2 + 0x4u);               // lw v1, 0x4(a2)
            c.A0 = mem.ReadU32(c.A2 + 0x8u);               // lw a0, 0x8(a2)
            c.A1 = mem.ReadU32(c.A2 + 0xCu);               // lw a1, 0xc(a2)
            mem.WriteU32(c.S0 + 0x0u, c.V0);               // sw v0, 0x0(s0)
            mem.WriteU32(c.S0 + 0x4u, c.V1);               // sw v1, 0x4(s0)
            mem.WriteU32(c.S0 + 0x8u, c.A0);               // sw a0, 0x8(s0)
            mem.WriteU32(c.S0 + 0xCu, c.A1);               // sw a1, 0xc(s0)
            c.A2 = c.A2 + 0x10u;                    // addiu a2, a2, 0x10
            if (c.A2 == c.A3)                      // bne a2, a3
            {
                break;
            }
            c.S0 = c.S0 + 0x10u;                // addiu s0, s0, 0x10
        }
        // Same as the entry copy: s0 missed its step on the final pass, and the last 12 bytes go
        // after the loop.
        c.S0 = c.S0 + 0x10u;                    // addiu s0, s0, 0x10
        c.V0 = mem.ReadU32(c.A2 + 0x0u);               // lw v0, 0x0(a2)
        c.V1 = mem.ReadU32(c.A2 + 0x4u);               // lw v1, 0x4(a2)
        c.A0 = mem.ReadU32(c.A2 + 0x8u);               // lw a0, 0x8(a2)
        mem.WriteU32(c.S0 + 0x0u, c.V0);               // sw v0, 0x0(s0)
        mem.WriteU32(c.S0 + 0x4u, c.V1);               // sw v1, 0x4(s0)
        mem.WriteU32(c.S0 + 0x8u, c.A0);               // sw a0, 0x8(s0)
        c.V0 = mem.ReadU32(c.S1 + 0x34u);              // lw v0, 0x34(s1)
        c.V1 = 0x00800000u;                    // lui v1, 0x0080
        c.V0 = c.V0 & c.V1;
        // Without bit 0x00800000 in word 0x34, the entity is destroyed on its setup call.
        // Otherwise the word is replaced whole by 0x0C830000, which keeps that bit set.
        if (c.V0 == 0u)                        // beqz v0, L_801245D8
        {
            c.A0 = 0xFFFE0000u;                // lui a0, 0xfffe
            goto L_801245D8;
        }
        c.A0 = 0xFFFE0000u;                    // lui a0, 0xfffe
        c.A0 = c.A0 | 0x5556;                  // ori a0, a0, 0x5556
        c.V0 = 0x0C830000u;                    // lui v0, 0x0c83
        mem.WriteU32(c.S1 + 0x34u, c.V0);              // sw v0, 0x34(s1)
        // Word 0x0C is added to word 0x04 on later calls. SetSpeedX_dra receives 0xFFFE5556 in a0.
        c.V0 = 0xFFFD0000u;                    // lui v0, 0xfffd
        mem.WriteU32(c.S1 + 0x0Cu, c.V0);              // sw v0, 0xc(s1)
        c.RA = 0x80123C80;                     // jal SetSpeedX_dra
        SetSpeedX_dra(c, m);
        // Both levels start at 0x80 and count down to 4. The setup call skips movement and goes
        // straight to the sprite walk with a1 = 0.
        c.V0 = 0x00000080u;                    // addiu v0, zero, 0x80
        mem.WriteU8(c.S1 + 0xA4u, (byte)c.V0);              // sb v0, 0xa4(s1)
        mem.WriteU8(c.S1 + 0xA5u, (byte)c.V0);              // sb v0, 0xa5(s1)
        goto L_801247BC;
    }
    // Movement runs only on calls where bit 0 of the word at 0x8003C998 is set. Word 0x04 is
    // advanced by the old word 0x0C (read into a0 first), and only then does 0x0C grow by 0x2800.
    c.V0 = 0x80040000u;                            // lui v0, 0x8004
    c.V0 = mem.ReadU32(c.V0 - 0x3668u);                // lw v0, -0x3668(v0)
    c.V0 = c.V0 & 0x1u;
    if (c.V0 != 0u)                            // beqz v0
    {
        c.V0 = mem.ReadU32(c.S1 + 0x0u);               // lw v0, 0x0(s1)
        c.V1 = mem.ReadU32(c.S1 + 0x8u);               // lw v1, 0x8(s1)
        c.A0 = mem.ReadU32(c.S1 + 0xCu);               // lw a0, 0xc(s1)
        c.V0 = c.V0 + c.V1;                   // addu v0, v0, v1
        mem.WriteU32(c.S1 + 0x0u, c.V0);               // sw v0, 0x0(s1)
        c.V0 = mem.ReadU32(c.S1 + 0x4u);               // lw v0, 0x4(s1)
        c.V1 = mem.ReadU32(c.S1 + 0xCu);               // lw v1, 0xc(s1)
        c.V0 = c.V0 + c.A0;                   // addu v0, v0, a0
        c.V1 = c.V1 + 0x2800u;                // addiu v1, v1, 0x2800
        mem.WriteU32(c.S1 + 0x4u, c.V0);               // sw v0, 0x4(s1)
        mem.WriteU32(c.S1 + 0xCu, c.V1);               // sw v1, 0xc(s1)
    }
    // Publish the entity's 0x00/0x04 words and its 0x14 halfword into the global block for the
    // EntityPlayerBlinkWhite call below.
    c.V0 = mem.ReadU32(c.S1 + 0x0u);                   // lw v0, 0x0(s1)
    c.S0 = 0x80070000u;                            // lui s0, 0x8007
    c.S0 = c.S0 + 0x33D8u;                  // addiu s0, s0, 0x33d8
    mem.WriteU32(c.S0 + 0x0u, c.V0);                   // sw v0, 0x0(s0)
    c.V0 = mem.ReadU32(c.S1 + 0x4u);                   // lw v0, 0x4(s1)
    c.A0 = c.S1;                               // addu a0, s1, zero
    c.At = 0x80070000u;                        // lui at, 0x8007
    mem.WriteU32(c.At + 0x33DCu, c.V0);                // sw v0, 0x33dc(at)
    c.V1 = mem.ReadU16(c.S1 + 0x14u);                  // lhu v1, 0x14(s1)
    c.V0 = 0x00000001u;                        // addiu v0, zero, 0x01
    c.At = 0x80070000u;                        // lui at, 0x8007
    mem.WriteU16(c.At + 0x342Cu, (ushort)c.V0);               // sh v0, 0x342c(at)
    c.At = 0x80070000u;                        // lui at, 0x8007
    mem.WriteU16(c.At + 0x33ECu, (ushort)c.V1);               // sh v1, 0x33ec(at)
    mem.WriteU16(c.S1 + 0x54u, (ushort)c.V0);                // sh v0, 0x54(s1)
    c.V0 = 0x0000009Fu;                        // addiu v0, zero, 0x9f
    c.At = 0x80070000u;                        // lui at, 0x8007
    mem.WriteU16(c.At + 0x342Eu, (ushort)c.V0);               // sh v0, 0x342e(at)
    mem.WriteU16(c.S1 + 0x56u, (ushort)c.V0);                // sh v0, 0x56(s1)
    c.V0 = 0x00002600u;                        // addiu v0, zero, 0x2600
    mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);                // sh v0, 0x30(s1)
    c.RA = 0x80123D2C;                         // jal EntityPlayerBlinkWhite
    EntityPlayerBlinkWhite(c, m);
    // Restore the 0xBC-byte snapshot from sp+0x10 to 0x800733D8 (s0 still holds that address). The
    // position, 0x33EC, 0x342C and 0x342E writes above all lie inside 0x800733D8..0x80073493, so
    // this restore undoes them and they are seen only by EntityPlayerBlinkWhite.
    c.A2 = c.SP + 0x10u;                        // addiu a2, sp, 0x10
    c.A3 = c.SP + 0xC0u;                        // addiu a3, sp, 0xc0
    mem.WriteU16(c.S1 + 0x30u, (ushort)c.S2);                // sh s2, 0x30(s1)
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + 0x0u);                   // lw v0, 0x0(a2)
        c.V1 = mem.ReadU32(c.A2 + 0x4u);                   // lw v1, 0x4(a2)
        c.A0 = mem.ReadU32(c.A2 + 0x8u);                   // lw a0, 0x8(a2)
        c.A1 = mem.ReadU32(c.A2 + 0xCu);                   // lw a1, 0xc(a2)
        mem.WriteU32(c.S0 + 0x0u, c.V0);                   // sw v0, 0x0(s0)
        mem.WriteU32(c.S0 + 0x4u, c.V1);                   // sw v1, 0x4(s0)
        mem.WriteU32(c.S0 + 0x8u, c.A0);                   // sw a0, 0x8(s0)
        mem.WriteU32(c.S0 + 0xCu, c.A1);                   // sw a1, 0xc(s0)
        c.A2 = c.A2 + 0x10u;                        // addiu a2, a2, 0x10
        if (c.A2 == c.A3)                          // bne a2, a3
        {
            break;
        }
        c.S0 = c.S0 + 0x10u;                    // addiu s0, s0, 0x10
    }
    c.S0 = c.S0 + 0x10u;                        // addiu s0, s0, 0x10
    c.V0 = mem.ReadU32(c.A2 + 0x0u);                   // lw v0, 0x0(a2)
    c.V1 = mem.ReadU32(c.A2 + 0x4u);                   // lw v1, 0x4(a2)
    c.A0 = mem.ReadU32(c.A2 + 0x8u);                   // lw a0, 0x8(a2)
    mem.WriteU32(c.S0 + 0x0u, c.V0);                   // sw v0, 0x0(s0)
    mem.WriteU32(c.S0 + 0x4u, c.V1);                   // sw v1, 0x4(s0)
    mem.WriteU32(c.S0 + 0x8u, c.A0);                   // sw a0, 0x8(s0)
    c.V0 = mem.ReadU8(c.S1 + 0xA5u);                  // lbu v0, 0xa5(s1)
    // Decrement 0xA5 while it is at least 5, so it stops at 4; from 0x80 it reaches 4 after 124
    // calls. Adding 0xFF and truncating to a byte subtracts 1.
    c.V0 = (c.V0 < 0x00000005u ? 1u : 0u);
    if (c.V0 == 0u)                            // bnez v0
    {
        c.V0 = mem.ReadU8(c.S1 + 0xA5u);              // lbu v0, 0xa5(s1)
        c.V0 = c.V0 + 0x000000FFu;            // addiu v0, v0, 0xff
        mem.WriteU8(c.S1 + 0xA5u, (byte)c.V0);              // sb v0, 0xa5(s1)
    }
    c.V1 = mem.ReadU16(c.S1 + 0x2Cu);                  // lhu v1, 0x2c(s1)
    c.V0 = 0x00000010u;                        // addiu v0, zero, 0x10
    // Step 0x10 moves to 0x11 only once word 0x0C is positive as a signed value; zero or negative
    // keeps it at 0x10. v1 is reloaded after the store, so the check below sees 0x11.
    if (c.V1 != c.V0)                          // bne v1, v0
    {
        c.V0 = 0x00000011u;                    // addiu v0, zero, 0x11
    }
    else
    {
        c.V0 = 0x00000011u;                    // addiu v0, zero, 0x11
        c.V0 = mem.ReadU32(c.S1 + 0xCu);               // lw v0, 0xc(s1)
        if ((int)c.V0 <= 0)                    // blez v0
        {
            c.V0 = 0x00000011u;                // addiu v0, zero, 0x11
        }
        else
        {
            c.V0 = 0x00000011u;                // addiu v0, zero, 0x11
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);            // sh v0, 0x2c(s1)
            c.V1 = mem.ReadU16(c.S1 + 0x2Cu);           // lhu v1, 0x2c(s1)
        }
        c.V0 = 0x00000011u;                    // addiu v0, zero, 0x11
    }
    // 0xA4 counts down the same way, but only while step 0x2C is 0x11.
    if (c.V1 == c.V0)                          // bne v1, v0
    {
        c.V0 = mem.ReadU8(c.S1 + 0xA4u);              // lbu v0, 0xa4(s1)
        c.V0 = (c.V0 < 0x00000005u ? 1u : 0u);
        if (c.V0 == 0u)                        // bnez v0
        {
            c.V0 = mem.ReadU8(c.S1 + 0xA4u);          // lbu v0, 0xa4(s1)
            c.V0 = c.V0 + 0x000000FFu;        // addiu v0, v0, 0xff
            mem.WriteU8(c.S1 + 0xA4u, (byte)c.V0);          // sb v0, 0xa4(s1)
        }
    }
    // Step 0x12 destroys the entity before the sprite walk; every other step reaches the walk.
    c.V1 = mem.ReadU16(c.S1 + 0x2Cu);                  // lhu v1, 0x2c(s1)
    c.V0 = 0x00000012u;                        // addiu v0, zero, 0x12
    if (c.V1 != c.V0)                          // bne v1, v0, L_80124520
    {
        c.A1 = 0x00000000u;                    // addiu a1, zero, 0x00
        goto L_80124520;
    }
    c.A1 = 0x00000000u;                        // addiu a1, zero, 0x00
L_801245D8:
    c.A0 = c.S1;                           // addu a0, s1, zero
    c.RA = 0x80123E10;                     // jal DestroyEntity_dra
    DestroyEntity_dra(c, m);
    goto L_80124838;
L_801247BC:
    c.A1 = 0x00000000u;                        // addiu a1, zero, 0x00
L_80124520:
    c.V1 = mem.ReadU32(c.S1 + 0x64u);                  // lw v1, 0x64(s1)
    c.V0 = c.S2 << 16;
    c.A2 = (uint)((int)c.V0 >> 16);  // sra a2, v0, 16
    c.V0 = c.V1 << 1;                          // sll v0, v1, 1
    c.V0 = c.V0 + c.V1;                        // addu v0, v0, v1
    c.V0 = c.V0 << 2;                          // sll v0, v0, 2
    c.V0 = c.V0 + c.V1;                        // addu v0, v0, v1
    c.V0 = c.V0 << 2;                          // sll v0, v0, 2
    c.V1 = 0x80080000u;                        // lui v1, 0x8008
    c.V1 = c.V1 + 0x6FECu;                  // addiu v1, v1, 0x6fec
    c.A0 = c.V0 + c.V1;                        // addu a0, v0, v1
    // Walk eight 52-byte records through the link word at +0 of each. The chain from the first
    // record must hold at least eight entries.
    do
    {
        Interrupts.Poll(c, m);
        // Adding 0x80 to a byte wraps mod 256, so each of these eight bytes has its top bit
        // flipped on every call: 0x10 becomes 0x90 and 0x90 becomes 0x10.
        c.V0 = mem.ReadU8(c.A0 + 0xCu);               // lbu v0, 0xc(a0)
        c.V1 = mem.ReadU8(c.A0 + 0x18u);              // lbu v1, 0x18(a0)
        c.V0 = c.V0 + 0x80u;                  // addiu v0, v0, 0x80
        mem.WriteU8(c.A0 + 0xCu, (byte)c.V0);               // sb v0, 0xc(a0)
        c.V0 = mem.ReadU8(c.A0 + 0x24u);              // lbu v0, 0x24(a0)
        c.V1 = c.V1 + 0x80u;                  // addiu v1, v1, 0x80
        mem.WriteU8(c.A0 + 0x18u, (byte)c.V1);              // sb v1, 0x18(a0)
        c.V1 = mem.ReadU8(c.A0 + 0x30u);              // lbu v1, 0x30(a0)
        c.V0 = c.V0 + 0x80u;                  // addiu v0, v0, 0x80
        mem.WriteU8(c.A0 + 0x24u, (byte)c.V0);              // sb v0, 0x24(a0)
        c.V0 = mem.ReadU8(c.A0 + 0xDu);               // lbu v0, 0xd(a0)
        c.V1 = c.V1 + 0x80u;                  // addiu v1, v1, 0x80
        mem.WriteU8(c.A0 + 0x30u, (byte)c.V1);              // sb v1, 0x30(a0)
        c.V1 = mem.ReadU8(c.A0 + 0x19u);              // lbu v1, 0x19(a0)
        c.V0 = c.V0 + 0x80u;                  // addiu v0, v0, 0x80
        mem.WriteU8(c.A0 + 0xDu, (byte)c.V0);               // sb v0, 0xd(a0)
        c.V0 = mem.ReadU8(c.A0 + 0x25u);              // lbu v0, 0x25(a0)
        c.V1 = c.V1 + 0x80u;                  // addiu v1, v1, 0x80
        mem.WriteU8(c.A0 + 0x19u, (byte)c.V1);              // sb v1, 0x19(a0)
        c.V1 = mem.ReadU8(c.A0 + 0x31u);              // lbu v1, 0x31(a0)
        c.V0 = c.V0 + 0x80u;                  // addiu v0, v0, 0x80
        c.V1 = c.V1 + 0x80u;                  // addiu v1, v1, 0x80
        mem.WriteU8(c.A0 + 0x25u, (byte)c.V0);              // sb v0, 0x25(a0)
        mem.WriteU8(c.A0 + 0x31u, (byte)c.V1);              // sb v1, 0x31(a0)
        // Halfword 0x26 of every record gets the global halfword at 0x800733FC minus 8.
        c.V0 = 0x80070000u;                    // lui v0, 0x8007
        c.V0 = mem.ReadU16(c.V0 + 0x33FCu);              // lhu v0, 0x33fc(v0)
        c.V0 = c.V0 - 0x8u;                   // addiu v0, v0, -0x0008
        // With the latched value 0, bytes 0x04, 0x10, 0x1C and 0x28 take the level in entity byte
        // 0xA4, and the two bytes after each are zeroed; halfword 0x32 becomes 0x137.
        if (c.A2 != 0u)                        // bnez a2
        {
            mem.WriteU16(c.A0 + 0x26u, (ushort)c.V0);               // sh v0, 0x26(a0)
        }
        else
        {
            mem.WriteU16(c.A0 + 0x26u, (ushort)c.V0);               // sh v0, 0x26(a0)
            c.V1 = mem.ReadU8(c.S1 + 0xA4u);          // lbu v1, 0xa4(s1)
            c.V0 = 0x00000137u;                    // addiu v0, zero, 0x0137
            mem.WriteU8(c.A0 + 0x2Au, 0);                  // sb zero, 0x2a(a0)
            mem.WriteU8(c.A0 + 0x1Eu, 0);                  // sb zero, 0x1e(a0)
            mem.WriteU8(c.A0 + 0x12u, 0);                  // sb zero, 0x12(a0)
            mem.WriteU8(c.A0 + 0x6u, 0);                   // sb zero, 0x6(a0)
            mem.WriteU8(c.A0 + 0x29u, 0);                  // sb zero, 0x29(a0)
            mem.WriteU8(c.A0 + 0x1Du, 0);                  // sb zero, 0x1d(a0)
            mem.WriteU8(c.A0 + 0x11u, 0);                  // sb zero, 0x11(a0)
            mem.WriteU8(c.A0 + 0x5u, 0);                   // sb zero, 0x5(a0)
            mem.WriteU16(c.A0 + 0x32u, (ushort)c.V0);               // sh v0, 0x32(a0)
            mem.WriteU8(c.A0 + 0x28u, (byte)c.V1);              // sb v1, 0x28(a0)
            mem.WriteU8(c.A0 + 0x1Cu, (byte)c.V1);              // sb v1, 0x1c(a0)
            mem.WriteU8(c.A0 + 0x10u, (byte)c.V1);              // sb v1, 0x10(a0)
            mem.WriteU8(c.A0 + 0x4u, (byte)c.V1);               // sb v1, 0x4(a0)
        }
        c.V0 = 0x00000001u;                        // addiu v0, zero, 0x01
        // With the latched value 1, all twelve bytes 0x04-0x06, 0x10-0x12, 0x1C-0x1E and 0x28-0x2A
        // take entity byte 0xA5, and 0x0E becomes 0x100. Any other latched value leaves all these
        // fields alone.
        if (c.A2 != c.V0)                          // bne a2, v0
        {
            c.A1 = c.A1 + 0x00000001u;            // addiu a1, a1, 0x01
        }
        else
        {
            c.A1 = c.A1 + 0x00000001u;            // addiu a1, a1, 0x01
            c.V0 = mem.ReadU8(c.S1 + 0xA5u);              // lbu v0, 0xa5(s1)
            c.V1 = 0x00000100u;                    // addiu v1, zero, 0x100
            mem.WriteU16(c.A0 + 0xEu, (ushort)c.V1);                // sh v1, 0xe(a0)
            c.V1 = 0x00000117u;                    // ori v1, zero, 0x117
            mem.WriteU16(c.A0 + 0x32u, (ushort)c.V1);               // sh v1, 0x32(a0)
            mem.WriteU8(c.A0 + 0x2Au, (byte)c.V0);                  // sb v0, 0x2a(a0)
            mem.WriteU8(c.A0 + 0x1Eu, (byte)c.V0);                  // sb v0, 0x1e(a0)
            mem.WriteU8(c.A0 + 0x12u, (byte)c.V0);                  // sb v0, 0x12(a0)
            mem.WriteU8(c.A0 + 0x6u, (byte)c.V0);                   // sb v0, 0x6(a0)
            mem.WriteU8(c.A0 + 0x29u, (byte)c.V0);                  // sb v0, 0x29(a0)
            mem.WriteU8(c.A0 + 0x1Du, (byte)c.V0);                  // sb v0, 0x1d(a0)
            mem.WriteU8(c.A0 + 0x11u, (byte)c.V0);                  // sb v0, 0x11(a0)
            mem.WriteU8(c.A0 + 0x5u, (byte)c.V0);                   // sb v0, 0x5(a0)
            mem.WriteU8(c.A0 + 0x28u, (byte)c.V0);                  // sb v0, 0x28(a0)
            mem.WriteU8(c.A0 + 0x1Cu, (byte)c.V0);                  // sb v0, 0x1c(a0)
            mem.WriteU8(c.A0 + 0x10u, (byte)c.V0);                  // sb v0, 0x10(a0)
            mem.WriteU8(c.A0 + 0x4u, (byte)c.V0);                   // sb v0, 0x4(a0)
        }
        c.A0 = mem.ReadU32(c.A0 + 0x0u);                   // lw a0, 0x0(a0)
        // a1 counts 0 to 7, so the walk ends after the eighth record.
        c.V0 = ((int)c.A1 < 8 ? 1u : 0u);          // slti v0, a1, 0x08
    } while (c.V0 != 0u);                          // bnez v0
L_80124838:
    c.RA = mem.ReadU32(c.SP + 0xDCu);                  // lw ra, 0xdc(sp)
    c.S2 = mem.ReadU32(c.SP + 0xD8u);                  // lw s2, 0xd8(sp)
    c.S1 = mem.ReadU32(c.SP + 0xD4u);                  // lw s1, 0xd4(sp)
    c.S0 = mem.ReadU32(c.SP + 0xD0u);                  // lw s0, 0xd0(sp)
    c.SP = c.SP + 0xE0u;                            // addiu sp, sp, 0xe0
}
#endif
}
