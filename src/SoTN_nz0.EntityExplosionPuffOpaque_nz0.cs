using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    // ---------------------------------------------
    // EntityExplosionPuff (static / opaque function)
    // ---------------------------------------------
    public static partial class SoTN_nz0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionPuffOpaque_nz0(CpuContext c, IMemory m)
        {
            // m must be a PSMemory, or this cast throws InvalidCastException.
            var p = (PSMemory)m;

            // The routine keeps a 0x20-byte stack frame. S0, S1 and RA are saved at +0x10, +0x14
            // and +0x18, and every path that reaches Exit reloads them from there.
            c.SP -= 0x20;
            // sw s1, $14(sp)
            p.WriteU32(c.SP + 0x14, c.S1);
            // or s1, a0, $0
            c.S1 = c.A0;
            // sw ra, $18(sp)
            p.WriteU32(c.SP + 0x18, c.RA);
            // sw s0, $10(sp)
            p.WriteU32(c.SP + 0x10, c.S0);
            // lhu v1, $2C(s1)
            c.V1 = p.ReadU16(c.S1 + 0x2C);
            // sltiu v0, v1, $0005
            c.V0 = (c.V1 < 5u) ? 1u : 0u;

            // The step halfword at +0x2C selects the code that runs. Values of 5 or more skip the
            // table and go straight to Exit, so the entity sits idle.
            if (c.V0 == 0u)
            {
                // sll v0, v1, 2 (delay slot)
                c.V0 = c.V1 << 2;
            }
            else
            {
                // --------- switch region ---------
                // sll v0, v1, 2
                c.V0 = c.V1 << 2;
                // lui at, $801B
                c.At = 0x801B0000u;
                // addu at, at, v0
                c.At = c.At + c.V0;
                // lw v0, $05A4(at)
                c.V0 = p.ReadU32(c.At + 0x05A4u);

                {
                    // Each table word is read from 0x801B05A4 + step*4, so step 2 reads
                    // 0x801B05AC. The five known targets map to the labels below.
                    uint t = c.V0;
                    if (t == 0x801B3C78u)
                    {
                        goto Init;
                    }
                    if (t == 0x801B3D2Cu)
                    {
                        goto Move;
                    }
                    if (t == 0x801B3D48u)
                    {
                        goto Animate;
                    }
                    if (t == 0x801B3DE4u)
                    {
                        goto Spiral;
                    }
                    if (t == 0x801B3F40u)
                    {
                        goto Rise;
                    }

                    Dispatcher.Call(c, m, c.V0);
                    return;
                }

                // --------- step 0: init ---------
            Init:
                // lui a0, $8018
                c.A0 = 0x80180000u;
                // addiu a0, a0, $0BE0
                c.A0 = c.A0 + 0x0BE0u;
                c.RA = 0x801B3C88u;
                // After this call, the low nibble of +0x30 indexes a 12-byte entry at 0x80180FE0;
                // nibble 2 gives 0x80180FF8. Entry +0 goes to +0x54, +2 to +0x5A, +4 plus 0x2E0 to
                // +0x16, byte +6 to +0x18 and word +8 to +0x80. The step becomes nibble+1, so
                // nibble 0 starts at Move, 3 starts at Rise, and 4 or more leaves the entity idle.
                // Halfwords are read zero-extended where the comments say lh, but only their low
                // 16 bits are stored, so the result is the same.
                InitializeEntity_nz0(c, m);

                // lhu a0, $30(s1)
                c.A0 = p.ReadU16(c.S1 + 0x30);
                // lui v0, $8018
                c.V0 = 0x80180000u;
                // addiu v0, v0, $0FE0
                c.V0 = c.V0 + 0x0FE0u;
                // andi a0, a0, $000F
                c.A0 = c.A0 & 0x000Fu;
                // sll v1, a0, 1
                c.V1 = c.A0 << 1;
                // addu v1, v1, a0
                c.V1 = c.V1 + c.A0;
                // sll v1, v1, 2
                c.V1 = c.V1 << 2;
                // addu v1, v1, v0
                c.V1 = c.V1 + c.V0;
                // lh v0, 4(v1)
                c.V0 = p.ReadU16(c.V1 + 4);
                // addiu v0, v0, $02E0
                c.V0 = c.V0 + 0x02E0u;
                // sh v0, $16(s1)
                p.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                // lbu v0, 6(v1)
                c.V0 = p.ReadU8(c.V1 + 0x06);
                // sb v0, $18(s1)
                p.WriteU8(c.S1 + 0x18, (byte)c.V0);
                // lh v0, 0(v1)
                c.V0 = p.ReadU16(c.V1 + 0);
                // sh v0, $54(s1)
                p.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                // lh v0, 2(v1)
                c.V0 = p.ReadU16(c.V1 + 2);
                // sh v0, $5A(s1)
                p.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
                // lw v0, 8(v1)
                c.V0 = p.ReadU32(c.V1 + 8);
                // lhu v1, $30(s1)
                c.V1 = p.ReadU16(c.S1 + 0x30);
                // addiu a0, a0, $0001
                c.A0 = c.A0 + 1u;
                // sh a0, $2C(s1)
                p.WriteU16(c.S1 + 0x2C, (ushort)c.A0);
                // sw v0, $80(s1)
                p.WriteU32(c.S1 + 0x80, c.V0);
                // andi v0, v1, $FF00
                c.V0 = c.V1 & 0xFF00u;
                // A nonzero high byte of +0x30 is copied to +0x24, so 0x0312 stores 3. When that
                // byte is zero, +0x24 is left untouched.
                if (c.V0 == 0u)
                {
                    // srl v0, v0, 8 (delay slot)
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    // srl v0, v0, 8 (delay slot)
                    c.V0 = c.V0 >> 8;
                    // sh v0, $24(s1)
                    p.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                }

                // lhu v0, $30(s1)
                c.V0 = p.ReadU16(c.S1 + 0x30);
                // andi v0, v0, $00F0
                c.V0 = c.V0 & 0x00F0u;

                // Nonzero bits 4-7 of +0x30 overwrite the +0x16 and +0x18 values just taken from
                // the table, and also set +0x14 to 1.
                if (c.V0 == 0u)
                {
                    // ori v0, zero, $819F
                    c.V0 = 0x819Fu;
                    goto Exit;
                }
                // ori v0, zero, $819F
                c.V0 = 0x819Fu;
                // sh v0, $16(s1)
                p.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                // ori v0, zero, $0010
                c.V0 = 0x0010u;
                // sb v0, $18(s1)
                p.WriteU8(c.S1 + 0x18, (byte)c.V0);
                // ori v0, zero, $0001
                c.V0 = 0x0001u;
                // sh v0, $14(s1)
                p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                goto Exit;

                // --------- step 1: move ---------
            Move:
                c.RA = 0x801B3D34u;
                MoveEntity_nz0(c, m);
                // or a1, s1, $0
                c.A1 = c.S1;
                // lw a0, $80(s1)
                c.A0 = p.ReadU32(c.S1 + 0x80);
                // lui v0, $FFFF
                c.V0 = 0xFFFF0000u;
                // sw v0, $C(s1)
                p.WriteU32(c.S1 + 0xC, c.V0);
                // +0xC is written after MoveEntity_nz0, so this frame's move used the old value.
                // As a signed word, 0xFFFF0000 is -0x10000. A0 and A1 are already loaded for
                // AnimateOnly.
                goto AnimateOnly;

                // --------- step 2: animate ---------
            Animate:
                // lw a0, $80(s1)
                c.A0 = p.ReadU32(c.S1 + 0x80);
                // or a1, s1, $0
                c.A1 = c.S1;

                c.RA = 0x801B3D54u;
                AnimateEntity_nz0(c, m);

                // This step never moves the entity. A zero return from AnimateEntity_nz0 removes
                // the puff.
                if (c.V0 == 0u)
                {
                    // ori v0, zero, $0001
                    c.V0 = 0x0001u;
                    goto Destroy;
                }
                // ori v0, zero, $0001
                c.V0 = 0x0001u;
                // lhu v1, $2E(s1)
                c.V1 = p.ReadU16(c.S1 + 0x2E);

                // Substep +0x2E works as follows. At 0 it sets +0x19 to 8 and +0x6C to 0x80, then
                // moves to 1. At 1 it waits until +0x50 reads 5, then moves to 2. At 2 it fades
                // every frame. Larger values do nothing until the animation ends.
                if (c.V1 == c.V0)
                {
                    // slti v0, v1, $0002
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    // slti v0, v1, $0002
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            // ori v0, zero, $0008
                            c.V0 = 0x0008u;
                            goto SetFirstSubStepFlags;
                        }
                        // ori v0, zero, $0008
                        c.V0 = 0x0008u;
                        goto Exit;
                    }
                    // ori v0, zero, $0002
                    c.V0 = 0x0002u;
                    if (c.V1 != c.V0)
                    {
                        goto Exit;
                    }
                    goto FadeOut;

                SetFirstSubStepFlags:
                    // sb v0, $19(s1)
                    p.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    // lhu v0, $2E(s1)
                    c.V0 = p.ReadU16(c.S1 + 0x2E);
                    // ori v1, zero, $0080
                    c.V1 = 0x0080u;
                    // sb v1, $6C(s1)
                    p.WriteU8(c.S1 + 0x6C, (byte)c.V1);
                    goto NextSubStep;
                }

                // lhu v1, $50(s1)
                c.V1 = p.ReadU16(c.S1 + 0x50);
                // ori v0, zero, $0005
                c.V0 = 0x0005u;
                if (c.V1 != c.V0)
                {
                    goto Exit;
                }
                // lhu v0, $2E(s1)
                c.V0 = p.ReadU16(c.S1 + 0x2E);

            NextSubStep:
                // addiu v0, v0, $0001
                c.V0 = c.V0 + 1u;
                // sh v0, $2E(s1)
                p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                goto Exit;

            // Adding 0xFC as a byte subtracts 4, so starting from 0x80 the value reaches 0 after
            // 32 frames. The substep stays at 2.
            FadeOut:
                // lbu v0, $6C(s1)
                c.V0 = p.ReadU8(c.S1 + 0x6C);
                // addiu v0, v0, $00FC
                c.V0 = c.V0 + 0xFCu;
                // sb v0, $6C(s1)
                p.WriteU8(c.S1 + 0x6C, (byte)c.V0);
                goto Exit;

                // --------- step 3: spiral ---------
            Spiral:
                // lhu v0, $2E(s1)
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                // Velocity is computed only while the substep is 0, and ApplyVelocity then sets it
                // to 1. Later frames only damp, move and animate.
                if (c.V0 == 0u)
                {
                    // lbu v0, $19(s1)
                    c.V0 = p.ReadU8(c.S1 + 0x19);
                    // lbu v1, $88(s1)
                    c.V1 = p.ReadU8(c.S1 + 0x88);
                    // ori v0, v0, $0004
                    c.V0 = c.V0 | 4u;
                    // sb v0, $19(s1)
                    p.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    // ori v0, zero, $0001
                    c.V0 = 0x0001u;
                    // +0x88 shapes the launch. With 1, a +0x89 of 4 or more drops by 3 and the
                    // angle turns back by 0x800. With 2, the angle widens by +0x89*192. Any other
                    // value launches unchanged.
                    if (c.V1 == c.V0)
                    {
                        // ori v0, zero, $0002
                        c.V0 = 0x0002u;
                    }
                    else
                    {
                        // ori v0, zero, $0002
                        c.V0 = 0x0002u;
                        if (c.V1 == c.V0)
                        {
                            // lui a0, $9249
                            c.A0 = 0x92490000u;
                            goto WidenAngle;
                        }
                        // lui a0, $9249
                        c.A0 = 0x92490000u;
                        goto ApplyVelocity;
                    }

                    // lbu v0, $89(s1)
                    c.V0 = p.ReadU8(c.S1 + 0x89);
                    // sltiu v0, v0, $0004
                    c.V0 = (c.V0 < 4u) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        // lui a0, $9249
                        c.A0 = 0x92490000u;
                        goto ApplyVelocity;
                    }
                    // lui a0, $9249
                    c.A0 = 0x92490000u;
                    // lbu v0, $89(s1)
                    c.V0 = p.ReadU8(c.S1 + 0x89);
                    // lhu v1, $84(s1)
                    c.V1 = p.ReadU16(c.S1 + 0x84);
                    // addiu v0, v0, $00FD
                    c.V0 = c.V0 + 0xFDu;
                    // addiu v1, v1, -$0800
                    c.V1 = c.V1 - 0x0800u;
                    // sb v0, $89(s1)
                    p.WriteU8(c.S1 + 0x89, (byte)c.V0);
                    // sh v1, $84(s1)
                    p.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                    goto ApplyVelocity;

                // For example, +0x89 = 2 adds 384 to +0x84 before the 12-bit mask.
                WidenAngle:
                    // lbu v0, $89(s1)
                    c.V0 = p.ReadU8(c.S1 + 0x89);
                    // sll v1, v0, 1
                    c.V1 = c.V0 << 1;
                    // addu v1, v1, v0
                    c.V1 = c.V1 + c.V0;
                    // lhu v0, $84(s1)
                    c.V0 = p.ReadU16(c.S1 + 0x84);
                    // sll v1, v1, 6
                    c.V1 = c.V1 << 6;
                    // addu v0, v0, v1
                    c.V0 = c.V0 + c.V1;
                    // sh v0, $84(s1)
                    p.WriteU16(c.S1 + 0x84, (ushort)c.V0);

                // Speed is +0x89*320. The multiply-high by 0x92492493, the add, the shift by 4 and
                // the sign subtraction together divide by 28, truncating. For example, +0x89 = 1
                // gives 320 and S0 = 11, and +0x89 = 4 gives 1280 and S0 = 45.
                ApplyVelocity:
                    // lbu v0, $89(s1)
                    c.V0 = p.ReadU8(c.S1 + 0x89);
                    // ori a0, a0, $2493
                    c.A0 = c.A0 | 0x2493u;
                    // sll v1, v0, 2
                    c.V1 = c.V0 << 2;
                    // addu v1, v1, v0
                    c.V1 = c.V1 + c.V0;
                    // sll v1, v1, 6
                    c.V1 = c.V1 << 6;
                    // mult v1, a0
                    long speedProduct = (long)(int)c.V1 * (int)c.A0;
                    // HI and LO are filled as mult would leave them, because mfhi reads HI a few
                    // lines below.
                    c.LO = (uint)speedProduct;
                    c.HI = (uint)(speedProduct >> 32);
                    // lhu v0, $84(s1)
                    c.V0 = p.ReadU16(c.S1 + 0x84);
                    // andi v0, v0, $0FFF
                    c.V0 = c.V0 & 0x0FFFu;
                    // sh v0, $84(s1)
                    p.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    // lh a0, $84(s1)
                    c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x84);
                    // sh v0, $1E(s1)
                    p.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                    // mfhi s0
                    c.S0 = c.HI;
                    // addu s0, s0, v1
                    c.S0 = c.S0 + c.V1;
                    // sra s0, s0, 4
                    c.S0 = (uint)((int)c.S0 >> 4);
                    // sra v1, v1, 31
                    c.V1 = (uint)((int)c.V1 >> 31);
                    // subu s0, s0, v1
                    c.S0 = c.S0 - c.V1;
                    // +0x84 has been masked to 0..0xFFF and copied to +0x1E, so the A0 passed to
                    // rsin is never negative. S0 carries the speed across rsin and rcos, since the
                    // MIPS convention preserves s registers across calls.
                    c.RA = 0x801B3EB8u;
                    SoTN_main.rsin(c, m);
                    // mult s0, v0
                    long sinProduct = (long)(int)c.S0 * (int)c.V0;
                    c.LO = (uint)sinProduct;
                    c.HI = (uint)(sinProduct >> 32);
                    // lh a0, $84(s1)
                    c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x84);
                    // mflo v0
                    c.V0 = c.LO;
                    // sw v0, $8(s1)
                    p.WriteU32(c.S1 + 0x8, c.V0);
                    // +0x8 receives the low word of S0*sin.
                    c.RA = 0x801B3ECCu;
                    SoTN_main.rcos(c, m);
                    // mult s0, v0
                    long cosProduct = (long)(int)c.S0 * (int)c.V0;
                    // +0xC receives the negated low word of S0*cos, and the substep advances so
                    // the launch runs only once.
                    c.LO = (uint)cosProduct;
                    c.HI = (uint)(cosProduct >> 32);
                    // lhu v0, $2E(s1)
                    c.V0 = p.ReadU16(c.S1 + 0x2E);
                    // addiu v0, v0, $0001
                    c.V0 = c.V0 + 1u;
                    // sh v0, $2E(s1)
                    p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    // mflo v0
                    c.V0 = c.LO;
                    // negu v0, v0
                    c.V0 = 0u - c.V0;
                    // sw v0, $C(s1)
                    p.WriteU32(c.S1 + 0xC, c.V0);
                }

                // lhu v0, $50(s1)
                c.V0 = p.ReadU16(c.S1 + 0x50);
                // sltiu v0, v0, $000D
                c.V0 = (c.V0 < 13u) ? 1u : 0u;
                // Damping starts once +0x50 reaches 13. Below that, the entity moves with its
                // launch velocity unchanged.
                if (c.V0 != 0u)
                {
                    goto MoveAndAnimate;
                }
                // lw v1, $8(s1)
                c.V1 = p.ReadU32(c.S1 + 0x8);
                // Each velocity loses a quarter, rounded toward zero. The +3 bias on negative
                // values makes -5 lose 1 and become -4 instead of -3. 0x100 becomes 0xC0.
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                // sra v0, v0, 2
                c.V0 = (uint)((int)c.V0 >> 2);
                // lw a0, $C(s1)
                c.A0 = p.ReadU32(c.S1 + 0xC);
                // subu v0, v1, v0
                c.V0 = c.V1 - c.V0;
                // sw v0, $8(s1)
                p.WriteU32(c.S1 + 0x8, c.V0);
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3u;
                }
                // sra v0, v0, 2
                c.V0 = (uint)((int)c.V0 >> 2);
                // subu v0, a0, v0
                c.V0 = c.A0 - c.V0;
                // sw v0, $C(s1)
                p.WriteU32(c.S1 + 0xC, c.V0);
                goto MoveAndAnimate;

                // --------- step 4: rise ---------
            Rise:
                // lhu v0, $2E(s1)
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                // On the first frame only, +0xC is set to 0xFFFF4000 (-0xC000 signed), +0x14 to
                // Random_nz0's result & 1, and +0x1A to 0xC0. +0x19 gains bit 1 and the substep
                // becomes 1.
                if (c.V0 == 0u)
                {
                    c.RA = 0x801B3F58u;
                    Random_nz0(c, m);
                    // lui v1, $FFFF
                    c.V1 = 0xFFFF0000u;
                    // ori v1, v1, $4000
                    c.V1 = c.V1 | 0x4000u;
                    // sw v1, $C(s1)
                    p.WriteU32(c.S1 + 0xC, c.V1);
                    // lhu v1, $2E(s1)
                    c.V1 = p.ReadU16(c.S1 + 0x2E);
                    // andi v0, v0, $0001
                    c.V0 = c.V0 & 1u;
                    // sh v0, $14(s1)
                    p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    // ori v0, zero, $00C0
                    c.V0 = 0x00C0u;
                    // sh v0, $1A(s1)
                    p.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                    // lbu v0, $19(s1)
                    c.V0 = p.ReadU8(c.S1 + 0x19);
                    // addiu v1, v1, $0001
                    c.V1 = c.V1 + 1u;
                    // ori v0, v0, $0001
                    c.V0 = c.V0 | 1u;
                    // sb v0, $19(s1)
                    p.WriteU8(c.S1 + 0x19, (byte)c.V0);
                    // sh v1, $2E(s1)
                    p.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                }

            // Spiral and Rise both reach this point on every frame.
            MoveAndAnimate:
                c.RA = 0x801B3F94u;
                MoveEntity_nz0(c, m);
                // lw a0, $80(s1)
                c.A0 = p.ReadU32(c.S1 + 0x80);
                // or a1, s1, $0
                c.A1 = c.S1;

            // Every path arriving here must already hold A0 = word +0x80 and A1 = this entity.
            AnimateOnly:
                c.RA = 0x801B3FA4u;
                AnimateEntity_nz0(c, m);
                // A zero return falls through into Destroy, so the puff removes itself when
                // AnimateEntity_nz0 reports 0.
                if (c.V0 != 0u)
                {
                    goto Exit;
                }

            Destroy:
                // or a0, s1, $0
                c.A0 = c.S1;
                c.RA = 0x801B3FB4u;
                DestroyEntity_nz0(c, m);
            }

        Exit:
            // lw ra, $18(sp)
            c.RA = p.ReadU32(c.SP + 0x18);
            // lw s1, $14(sp)
            c.S1 = p.ReadU32(c.SP + 0x14);
            // lw s0, $10(sp)
            c.S0 = p.ReadU32(c.SP + 0x10);
            // addiu sp, sp, $20
            c.SP += 0x20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBossFightManager(CpuContext c, IMemory m)
        {
            // m must be a PSMemory, or this cast throws InvalidCastException.
            var p = (PSMemory)m;

            // Prologue:
            //  addiu sp, sp, $FFD0
            c.SP -= 0x30;
            //  sw s4, $20(sp)
            p.WriteU32(c.SP + 0x20, c.S4);
            //  or s4, a0, $0
            c.S4 = c.A0;
            //  lui a1, $8018
            c.A1 = 0x80180000u;
            //  lw a1, $1010(a1)
            c.A1 = p.ReadU32(c.A1 + 0x1010u);
            //  lui a0, $801B
            c.A0 = 0x801B0000u;
            //  addiu a0, a0, $05B8
            c.A0 = c.A0 + 0x05B8u;
            //  sw ra, $2C(sp)
            p.WriteU32(c.SP + 0x2C, c.RA);
            //  sw s6, $28(sp)
            p.WriteU32(c.SP + 0x28, c.S6);
            //  sw s5, $24(sp)
            p.WriteU32(c.SP + 0x24, c.S5);
            //  sw s3, $1C(sp)
            p.WriteU32(c.SP + 0x1C, c.S3);
            //  sw s2, $18(sp)
            p.WriteU32(c.SP + 0x18, c.S2);
            //  sw s1, $14(sp)
            p.WriteU32(c.SP + 0x14, c.S1);
            //  sw s0, $10(sp)
            p.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x801B4008u;
            // Every call prints the word at 0x80181010 and then the step, using the formats at
            // 0x801B05B8 and 0x801B05C8, before any step runs.
            SoTN_main.FntPrint(c, m);

            //  lhu a1, $2C(s4)
            c.A1 = p.ReadU16(c.S4 + 0x2C);
            //  lui a0, $801B
            c.A0 = 0x801B0000u;
            //  addiu a0, a0, $05C8
            c.A0 = c.A0 + 0x05C8u;
            c.RA = 0x801B401Cu;
            SoTN_main.FntPrint(c, m);

            //  lhu v1, $2C(s4)
            c.V1 = p.ReadU16(c.S4 + 0x2C);
            //  ori v0, zero, $0003
            c.V0 = 0x0003u;
            // Step +0x2C dispatches as follows. Values 0-2 and 4-6 jump to their labels, and 0xFF
            // goes to DebugStep. Step 3 leaves this block and runs the code after it. Any other
            // value only prints.
            if (c.V1 == c.V0)
            {
                //  slti v0, v1, $0004
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
            }
            else
            {
                //  slti v0, v1, $0004
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    //  ori s0, zero, $0001
                    c.S0 = 0x0001u;
                }
                else
                {
                    //  ori s0, zero, $0001
                    c.S0 = 0x0001u;
                    // S0 is 1 on the paths to steps 0-2, and step 2 still holds that value when it
                    // writes 0x80097928.
                    if (c.V1 == c.S0)
                    {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        goto Step1;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        goto Step2;
                    }
                    if (c.V1 == 0u)
                    {
                        // A0 = 6 is the first argument of step 0's call through 0x8003C840.
                        c.A0 = 6u;
                        goto Step0;
                    }
                    c.A0 = 6u;
                    goto Exit;
                }

                c.V0 = 5u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                    goto Step5;
                }
                c.V0 = ((int)c.V1 < 5) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 6u;
                    goto Step4;
                }
                c.V0 = 6u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xFFu;
                    goto Step6;
                }
                c.V0 = 0xFFu;
                if (c.V1 != c.V0)
                {
                    goto Exit;
                }
                goto DebugStep;

                // --------- step 0 ---------
            Step0:
                c.V0 = 0x80040000u;
                // Step 0 calls through the word at 0x8003C840 with A0 = 6 and A1 = 0. A nonzero
                // result destroys this manager at once.
                c.V0 = p.ReadU32(c.V0 - 0x37C0u);
                //  or a1, zero, $0
                c.A1 = 0u;
                c.RA = 0x801B4094u;
                Dispatcher.Call(c, m, c.V0);

                if (c.V0 != 0u)
                {
                    // destroy this entity
                    //  or a0, s4, $0
                    c.A0 = c.S4;
                    c.RA = 0x801B40A4u;
                    DestroyEntity_nz0(c, m);
                    goto Exit;
                }

                //  lui a0, $8018
                c.A0 = 0x80180000u;
                //  addiu a0, a0, $0BF8
                c.A0 = c.A0 + 0x0BF8u;
                //  addiu s0, s4, $00BC
                c.S0 = c.S4 + 0xBCu;
                c.RA = 0x801B40BCu;
                // The flag word at 0x80181010 is cleared after initialisation, so the bits tested
                // by later steps start from zero.
                InitializeEntity_nz0(c, m);

                //  lui at, $8018
                c.At = 0x80180000u;
                //  sw zero, $1010(at)
                p.WriteU32(c.At + 0x1010u, 0u);
                // S3 walks a 6-byte table at 0x80181014, and S2 = S3+2. S0 and S1 walk the
                // 0xBC-byte slots that follow this entity, with S1 starting 6 bytes into the slot.
                c.S3 = 0x80180000u;
                c.S3 = c.S3 + 0x1014u;
                c.S5 = 0u;
                c.S6 = 0x80070000u;
                c.S6 = c.S6 + 0x308Eu;
                c.S2 = c.S3 + 2u;
                c.S1 = c.S4 + 0xC2u;

                // Each of the twelve passes (S5 counts 1..12) spawns id 63 into the next slot. It
                // sets slot+2 = entry x - halfword 0x8007308E, slot+6 = entry y - halfword
                // 0x80073092, and slot+0x30 = entry+4. Results are truncated to 16 bits, so zero
                // extension in place of lh changes nothing.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // or a0, zero, $3F
                    c.A0 = 63u;
                    // or a1, s0, $0
                    c.A1 = c.S0;

                    c.RA = 0x801B40ECu;
                    CreateEntityFromCurrentEntity_nz0(c, m);

                    //  addiu s5, s5, $0001
                    c.S5 = c.S5 + 1u;
                    //  lh v0, $0002(s2)
                    c.V0 = p.ReadU16(c.S2 + 2u);
                    //  addiu s0, s0, $00BC
                    c.S0 = c.S0 + 0xBCu;
                    //  sh v0, $002A(s1)
                    p.WriteU16(c.S1 + 0x2Au, (ushort)c.V0);
                    //  lh v0, $0000(s3)
                    c.V0 = p.ReadU16(c.S3);
                    //  lh v1, $0000(s6)
                    c.V1 = p.ReadU16(c.S6);
                    //  addiu s3, s3, $0006
                    c.S3 = c.S3 + 6u;
                    //  subu v0, v0, v1
                    c.V0 = c.V0 - c.V1;
                    //  sh v0, $FFFC(s1)
                    p.WriteU16(c.S1 - 4u, (ushort)c.V0);
                    //  lh v0, $0000(s2)
                    c.V0 = p.ReadU16(c.S2);
                    //  lh v1, $0004(s6)
                    c.V1 = p.ReadU16(c.S6 + 4u);
                    //  addiu s2, s2, $0006
                    c.S2 = c.S2 + 6u;
                    //  subu v0, v0, v1
                    c.V0 = c.V0 - c.V1;
                    //  sh v0, $0000(s1)
                    p.WriteU16(c.S1, (ushort)c.V0);
                    //  slti v0, s5, $000C
                    c.V0 = ((int)c.S5 < 12) ? 1u : 0u;
                    // The loop breaks before S1 advances, so S1 and S0 stay in step with the slot
                    // just filled.
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    //  addiu s1, s1, $00BC
                    c.S1 = c.S1 + 0xBCu;
                }

                //  addiu s1, s1, $00BC
                c.S1 = c.S1 + 0xBCu;
                //  lui s0, $8007
                //  addiu s0, s0, $6E98
                c.S0 = 0x80070000u;
                // Id 64 is spawned into the fixed slot at 0x80076E98.
                c.S0 = c.S0 + 0x6E98u;
                //  or a0, zero, $40
                c.A0 = 64u;
                //  or a1, s0, $0
                c.A1 = c.S0;
                c.RA = 0x801B4144u;
                CreateEntityFromCurrentEntity_nz0(c, m);

                // A1 must be computed before S0 is reused. 1504 = 8*0xBC, so the second slot is
                // 0x80077478.
                c.A1 = c.S0 + 1504u;
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x308Eu;
                c.V1 = p.ReadU16(c.S0);
                //  ori v0, zero, $0280
                c.V0 = 0x0280u;
                //  subu v0, v0, v1
                c.V0 = c.V0 - c.V1;
                c.V1 = 0x80070000u;
                c.V1 = p.ReadU16(c.V1 + 0x3092u);
                c.At = 0x80070000u;
                // Slot+2 = 0x280 - halfword 0x8007308E, so 0x100 there gives 0x180. Slot+6
                // (0x80076E9E) = 0x1A0 - halfword 0x80073092.
                p.WriteU16(c.At + 0x6E9Au, (ushort)c.V0);
                //  ori v0, zero, $01A0
                c.V0 = 0x01A0u;
                //  subu v0, v0, v1
                c.V0 = c.V0 - c.V1;
                c.At = 0x80070000u;
                p.WriteU16(c.At + 0x6E9Eu, (ushort)c.V0);

                //  or a0, zero, $0043
                c.A0 = 67u;
                c.RA = 0x801B4184u;
                CreateEntityFromCurrentEntity_nz0(c, m);

                c.V1 = p.ReadU16(c.S0);
                //  ori v0, zero, $02A0
                c.V0 = 0x02A0u;
                //  subu v0, v0, v1
                c.V0 = c.V0 - c.V1;
                c.V1 = 0x80070000u;
                c.V1 = p.ReadU16(c.V1 + 0x3092u);
                c.At = 0x80070000u;
                // The second slot gets slot+2 = 0x2A0 - x and slot+6 = 0x160 - y.
                p.WriteU16(c.At + 0x747Au, (ushort)c.V0);
                //  ori v0, zero, $0160
                c.V0 = 0x0160u;
                //  subu v0, v0, v1
                c.V0 = c.V0 - c.V1;
                c.At = 0x80070000u;
                p.WriteU16(c.At + 0x747Eu, (ushort)c.V0);

                // --------- step 1 ---------
            Step1:
                c.V1 = 0x80070000u;
                // Step 0 runs straight into this check in the same call. S1 is the sum of the
                // signed halfwords at 0x800733DA and 0x8007308E.
                c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x33DAu);
                c.V0 = 0x80070000u;
                c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x308Eu);
                //  addu s1, v1, v0
                c.S1 = c.V1 + c.V0;
                c.V0 = c.S1 - 25u;
                //  sltiu v0, v0, $03AF
                c.V0 = (c.V0 < 943u) ? 1u : 0u;
                // The unsigned compare passes only for 25 ≤ S1 ≤ 967. S1 = 20 wraps to 0xFFFFFFFB
                // and fails.
                if (c.V0 == 0u)
                {
                    goto Exit;
                }
                c.V0 = 0x80180000u;
                c.V0 = p.ReadU32(c.V0 + 0x1010u);
                c.V1 = 0x80040000u;
                c.V1 = p.ReadU32(c.V1 - 0x3824u);
                c.V0 = c.V0 | 1u;
                c.At = 0x80180000u;
                p.WriteU32(c.At + 0x1010u, c.V0);
                //  ori a0, zero, $90
                c.A0 = 144u;
                c.RA = 0x801B41FCu;
                // Bit 1 is set before the call through 0x8003C7DC with A0 = 144. Then 0x80097928
                // is cleared and the step advances.
                Dispatcher.Call(c, m, c.V1);

                //  lhu v0, $002C(s4)
                c.V0 = p.ReadU16(c.S4 + 0x2Cu);
                c.At = 0x80090000u;
                p.WriteU32(c.At + 0x7928u, 0u);
                c.V0 = c.V0 + 1u;
                goto StoreNextStep;

                // --------- step 2 ---------
            Step2:
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x33DAu);
                c.V0 = 0x80070000u;
                c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x308Eu);
                c.S1 = c.V1 + c.V0;
                // The range 545..831 sets flag bit 4. That bit stays set, so later frames proceed
                // even after S1 leaves the range.
                c.V0 = c.S1 - 545u;
                c.V0 = (c.V0 < 287u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80180000u;
                    c.V0 = p.ReadU32(c.V0 + 0x1010u);
                    c.V0 = c.V0 | 4u;
                    c.At = 0x80180000u;
                    p.WriteU32(c.At + 0x1010u, c.V0);
                }
                c.V0 = 0x80180000u;
                c.V0 = p.ReadU32(c.V0 + 0x1010u);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u)
                {
                    c.A0 = 6u;
                    goto Exit;
                }
                c.A0 = 6u;
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x37C0u);
                c.A1 = 2u;
                c.RA = 0x801B427Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S4 + 0x2Cu);
                c.V1 = 797u;
                c.At = 0x80090000u;
                // S0 still holds 1 from the dispatch. 797 at 0x80097910 is the value step 3 later
                // passes.
                p.WriteU32(c.At + 0x7928u, c.S0);
                c.At = 0x80090000u;
                p.WriteU32(c.At + 0x7910u, c.V1);
                c.V0 = c.V0 + 1u;
                goto StoreNextStep;
            }

            // --------- step 3 ---------
            c.V0 = 0x80040000u;
            // When the call through 0x8003C7F8 returns 0, the code calls 0x8003C7DC with the value
            // at 0x80097910 and advances. Either way, it continues into the step-4 checks in the
            // same call.
            c.V0 = p.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801B42B0u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = p.ReadU32(c.A0 + 0x7910u);
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x3824u);
                c.At = 0x80090000u;
                p.WriteU32(c.At + 0x7928u, 0u);
                c.RA = 0x801B42D8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU16(c.S4 + 0x2Cu);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S4 + 0x2Cu, (ushort)c.V0);
            }

            // --------- step 4 ---------
        Step4:
            c.V1 = 0x80180000u;
            // Flags 8 and 16 must both be set, or the call exits without advancing.
            c.V1 = p.ReadU32(c.V1 + 0x1010u);
            c.V0 = c.V1 & 8u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 16u;
                goto Exit;
            }
            c.V0 = c.V1 & 16u;
            if (c.V0 == 0u)
            {
                c.A0 = 6u;
                goto Exit;
            }
            c.A0 = 6u;
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x37C0u);
            c.A1 = 1u;
            c.RA = 0x801B431Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801B4330u;
            Dispatcher.Call(c, m, c.V0);
            // 0x8003C7DC is called with 144 only when the second call returns nonzero.
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x3824u);
                c.A0 = 144u;
                c.RA = 0x801B434Cu;
                Dispatcher.Call(c, m, c.V0);
            }
            // +0x2C is re-read here, so a step-3 advance in the same call moves it from 4 to 5.
            c.V0 = p.ReadU16(c.S4 + 0x2Cu);
            c.V1 = 814u;
            c.At = 0x80090000u;
            p.WriteU32(c.At + 0x7910u, c.V1);
            c.V0 = c.V0 + 1u;
            goto StoreNextStep;

            // --------- step 5 ---------
        Step5:
            c.S1 = 0x80u;
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x56A8u;
            c.A1 = c.A0 + 0x1780u;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x3092u);
            c.V0 = 0x0180u;
            c.S2 = c.V0 - c.V1;
            c.RA = 0x801B4388u;
            // The allocation range is 0x8007A958..0x8007C0D8, where 0x1780 is 32 slots of 0xBC. S2
            // = 0x180 - halfword 0x80073092 is computed first and kept across the calls in S2.
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            // A null result exits without advancing, so the next call retries.
            if (c.S0 == 0u)
            {
                c.A0 = 73u;
                goto Exit;
            }
            c.A0 = 73u;
            c.A1 = c.S4;
            c.A2 = c.S0;
            c.RA = 0x801B43A0u;
            // The new entity is set up by calling 0x801BBBC0 with A0 = 73, A1 = this manager and
            // A2 = the new entity.
            Dispatcher.Call(c, m, 0x801BBBC0u);
            c.V0 = 5u;
            // The new entity gets +0x30 = 5, +2 = 0x80 and +6 = S2. Next, byte 0x8003BE70 = 1,
            // 0x80097928 = 1, 0x80097910 = 814, flag bit 2 is set, and the step is stored
            // directly.
            p.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.V0 = 1u;
            p.WriteU16(c.S0 + 0x2u, (ushort)c.S1);
            p.WriteU16(c.S0 + 0x6u, (ushort)c.S2);
            c.At = 0x80040000u;
            p.WriteU8(c.At - 0x4190u, (byte)c.V0);
            c.V1 = p.ReadU16(c.S4 + 0x2Cu);
            c.V0 = 1u;
            c.At = 0x80090000u;
            p.WriteU32(c.At + 0x7928u, c.V0);
            c.V0 = 814u;
            c.At = 0x80090000u;
            p.WriteU32(c.At + 0x7910u, c.V0);
            c.V0 = 0x80180000u;
            c.V0 = p.ReadU32(c.V0 + 0x1010u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 2u;
            c.At = 0x80180000u;
            p.WriteU32(c.At + 0x1010u, c.V0);
            p.WriteU16(c.S4 + 0x2Cu, (ushort)c.V1);
            goto Exit;

            // --------- step 6 ---------
        Step6:
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x3808u);
            c.RA = 0x801B440Cu;
            Dispatcher.Call(c, m, c.V0);
            // Step 6 waits while the call returns nonzero. Otherwise it passes the value at
            // 0x80097910 to 0x8003C7DC and moves to step 7, which matches no case, so later calls
            // only print.
            if (c.V0 != 0u)
            {
                goto Exit;
            }
            c.A0 = 0x80090000u;
            c.A0 = p.ReadU32(c.A0 + 0x7910u);
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x3824u);
            c.At = 0x80090000u;
            p.WriteU32(c.At + 0x7928u, 0u);
            c.RA = 0x801B4434u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S4 + 0x2Cu);
            c.V0 = c.V0 + 1u;

        StoreNextStep:
            //  sh v0, $002C(s4)
            p.WriteU16(c.S4 + 0x2Cu, (ushort)c.V0);
            goto Exit;

            // --------- step 255 (debug) ---------
        DebugStep:
            c.A1 = (uint)(short)p.ReadU16(c.S4 + 0x56u);
            // Prints +0x56 as a signed number using the format at 0x801B05D8.
            c.A0 = 0x801B0000u;
            c.A0 = c.A0 + 0x05D8u;
            c.RA = 0x801B445Cu;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            // Bit 0x80 of halfword 0x80097498 adds 1 to +0x56 once per press, with +0x30 as a
            // latch that is cleared when the bit is absent. While the latch is set, the jump to
            // Exit also skips the 0x20 check.
            c.V0 = p.ReadU16(c.V0 + 0x7498u);
            c.V0 = c.V0 & 0x80u;
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S4 + 0x30u);
                if (c.V0 != 0u)
                {
                    goto Exit;
                }
                c.V0 = p.ReadU16(c.S4 + 0x56u);
                c.V1 = p.ReadU16(c.S4 + 0x30u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                p.WriteU16(c.S4 + 0x56u, (ushort)c.V0);
                p.WriteU16(c.S4 + 0x30u, (ushort)c.V1);
            }
            else
            {
                p.WriteU16(c.S4 + 0x30u, (ushort)0);
            }
            c.V0 = 0x80090000u;
            c.V0 = p.ReadU16(c.V0 + 0x7498u);
            // Bit 0x20 subtracts 1 in the same way, using +0x2E as its latch.
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S4 + 0x2Eu);
                if (c.V0 == 0u)
                {
                    c.V0 = p.ReadU16(c.S4 + 0x56u);
                    c.V1 = p.ReadU16(c.S4 + 0x2Eu);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    p.WriteU16(c.S4 + 0x56u, (ushort)c.V0);
                    p.WriteU16(c.S4 + 0x2Eu, (ushort)c.V1);
                }
            }
            else
            {
                p.WriteU16(c.S4 + 0x2Eu, (ushort)0);
            }

        Exit:
            // ---------------- Epilogue ----------------
            //  lw ra, $2C(sp)
            c.RA = p.ReadU32(c.SP + 0x2Cu);
            //  lw s6, $28(sp)
            c.S6 = p.ReadU32(c.SP + 0x28u);
            //  lw s5, $24(sp)
            c.S5 = p.ReadU32(c.SP + 0x24u);
            //  lw s4, $20(sp)
            c.S4 = p.ReadU32(c.SP + 0x20u);
            //  lw s3, $1C(sp)
            c.S3 = p.ReadU32(c.SP + 0x1Cu);
            //  lw s2, $18(sp)
            c.S2 = p.ReadU32(c.SP + 0x18u);
            //  lw s1, $14(sp)
            c.S1 = p.ReadU32(c.SP + 0x14u);
            //  lw s0, $10(sp)
            c.S0 = p.ReadU32(c.SP + 0x10u);
            //  addiu sp, sp, $30
            c.SP += 0x30;
        }
    }
}
