using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_lib
{
#if false // Left out of the build (see README): needs func_801C923C, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_lib_Impl(CpuContext c, IMemory m)
    {
        {
            var ctx = c;
            var mem = (PSMemory)m;
            // This is an 80-byte frame. SP+16, +20 and +24 carry the fifth to seventh arguments to
            // LoadTPage. SP+32 to +38 hold the rectangle for ClearImage, and SP+40 holds the text
            // cursor. Saved registers sit at SP+48 to +72, and the epilogue must read back the
            // same slots.
            ctx.SP -= 80;
            mem.WriteU32(ctx.SP + 52, ctx.S1);
            ctx.S1 = ctx.A0;
            mem.WriteU32(ctx.SP + 72, ctx.RA);
            mem.WriteU32(ctx.SP + 68, ctx.S5);
            mem.WriteU32(ctx.SP + 64, ctx.S4);
            mem.WriteU32(ctx.SP + 60, ctx.S3);
            mem.WriteU32(ctx.SP + 56, ctx.S2);
            mem.WriteU32(ctx.SP + 48, ctx.S0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 48);
            ctx.V1 = mem.ReadU16(ctx.S1 + 44);
            // A nonzero byte at offset 72 while the step is 1 to 4 rewrites the step to 5 before
            // dispatch. Step 0 is never redirected.
            if (ctx.V1 == 0)
            {
                ctx.S4 = ctx.V0 & 32767;
            }
            else
            {
                ctx.S4 = ctx.V0 & 32767;
                ctx.V0 = (uint)(ctx.V1 < 5u ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = (uint)(ctx.V1 < 10u ? 1 : 0);
                    goto CheckStepInRange;
                }
                ctx.V0 = (uint)(ctx.V1 < 10u ? 1 : 0);
                ctx.V0 = mem.ReadU8(ctx.S1 + 72);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 5;
                }
                else
                {
                    ctx.V0 = 5;
                    mem.WriteU16(ctx.S1 + 44, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V1 = mem.ReadU16(ctx.S1 + 44);
                }
            }
            ctx.V0 = (uint)(ctx.V1 < 10u ? 1 : 0);
CheckStepInRange:
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.V1 << 2;
                goto L_801C7F60;
            }
            ctx.V0 = ctx.V1 << 2;
            ctx.At = 0x801B0000;
            ctx.At += ctx.V0;
            // A step below 10 indexes a table of 4-byte code addresses at 0x801B0000-9612; step 3
            // reads offset 12. A step of 10 or more skips the table and runs only the shared tail
            // at L_801C7F60.
            ctx.V0 = mem.ReadU32(ctx.At - 9612);
            uint target = ctx.V0;
            switch (target)
            {
                case 0x801C7720: goto L_801C7720;
                case 0x801C78F0: goto L_801C78F0;
                case 0x801C7950: goto L_801C7950;
                case 0x801C7B10: goto L_801C7B10;
                case 0x801C7BD8: goto L_801C7BD8;
                case 0x801C7C88: goto L_801C7C88;
                case 0x801C7E00: goto L_801C7E00;
                case 0x801C7F60: goto L_801C7F60;
                case 0x801C82DC: goto L_801C82DC;
                case 0x801C83C0: goto L_801C83C0;
                case 0x801C859C: goto L_801C859C;
                case 0x801C8674: goto L_801C8674;
                case 0x801C8778: goto L_801C8778;
                case 0x801C8F78: goto L_801C8F78;
                case 0x801C8FA8: goto L_801C8FA8;
                case 0x801C8FCC: goto L_801C8FCC;
                case 0x801C910C: goto L_801C910C;
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, ctx.V0);
                    return;
            }
L_801C7720:
            ctx.V0 = ctx.S4 & 0xFFFF;
            ctx.At = 0x80090000;
            ctx.At += ctx.V0;
            // The item's byte at 0x80090000+31076 is indexed by the item id. If its bit 0 is set,
            // the orb destroys itself before initialising, claiming a slot or getting prims.
            ctx.V0 = mem.ReadU8(ctx.At + 31076);
            ctx.V0 &= 1;
            if (ctx.V0 != 0)
            {
                goto DestroySelf;
            }
            ctx.A0 = 0x80180000;
            ctx.A0 += 2060;
            ctx.S0 = 0;
            ctx.RA = 0x801C7750;
            InitializeEntity_lib(ctx, m);
            ctx.S5 = 0x801D0000;
            ctx.S5 += 21132;
            ctx.V0 = ctx.S0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                // Shifting S0 left 16 and then arithmetically right 15 sign-extends the 16-bit
                // slot index and doubles it in one step. The result is the byte offset into the
                // halfword table at 0x801D0000+21132; index 5 gives 10.
                ctx.V0 = (uint)((int)ctx.V0 >> 15);
                ctx.V0 += ctx.S5;
                ctx.V0 = mem.ReadU16(ctx.V0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = ctx.S0 + 1;
                    goto SlotFound;
                }
                ctx.V0 = ctx.S0 + 1;
                ctx.S0 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = (uint)((int)ctx.V0 < 31 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    break;
                }
                ctx.V0 = ctx.S0 << 16;
            }
            ctx.V0 = ctx.S0 << 16;
SlotFound:
            ctx.V0 = ctx.S0 << 16;
            // The scan covers 31 slots. An index of 31 means every slot was nonzero, so the step
            // is written back to 0 and the scan repeats on a later call.
            ctx.S3 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = (uint)((int)ctx.S3 < 31 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.A0 = 4;
            }
            else
            {
                ctx.A0 = 4;
                ctx.V0 = 0x80040000;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14408);
                ctx.A1 = 7;
                ctx.RA = 0x801C77B4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.S2 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = 0xFFFFFFFF;
                // A result of -1, after sign-extending its low 16 bits, also resets the step to 0.
                // The slot has not been marked yet at this point, so nothing is held.
                if (ctx.S2 != ctx.V0)
                {
                    ctx.V1 = 0x800000;
                    goto PrimsAllocated;
                }
                ctx.V1 = 0x800000;
            }
            mem.WriteU16(ctx.S1 + 44, 0);
            goto Epilogue;
PrimsAllocated:
            ctx.V0 = mem.ReadU32(ctx.S1 + 52);
            mem.WriteU32(ctx.S1 + 100, ctx.S2);
            mem.WriteU16(ctx.S1 + 140, (ushort)(ctx.S0 & 0xFFFF));
            ctx.V0 = ctx.V0 | ctx.V1;
            mem.WriteU32(ctx.S1 + 52, ctx.V0);
            ctx.V0 = ctx.S3 << 1;
            ctx.V0 += ctx.S5;
            ctx.V1 = 0x10;
            // The chosen slot is marked with 0x10 so later scans pass over it. The bobbing block
            // rewrites the same value every frame.
            mem.WriteU16(ctx.V0, (ushort)(ctx.V1 & 0xFFFF));
            ctx.V1 = 0x80040000;
            ctx.V1 = mem.ReadU32(ctx.V1 - 14256);
            // Item records are 16 bytes each, so item id 3 starts at byte 48.
            ctx.V0 = ctx.S4 << 4;
            ctx.V0 += ctx.V1;
            ctx.A0 = mem.ReadU16(ctx.V0 + 8);
            ctx.A1 = mem.ReadU16(ctx.V0 + 10);
            ctx.V0 = 0x80040000;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14292);
            ctx.A2 = ctx.S3;
            ctx.RA = 0x801C7820;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, ctx.V0);
            // S2*2+S2, shifted left 2, plus S2, shifted left 2, is S2*52, the byte stride of the
            // prim array at 0x80080000+28652. Index 3 gives offset 156. Every later step repeats
            // this to find prim 0 from the index kept at entity offset 100.
            ctx.V0 = ctx.S2 << 1;
            ctx.V0 += ctx.S2;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 += ctx.S2;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000;
            ctx.V1 += 28652;
            ctx.A2 = ctx.V0 + ctx.V1;
            if (ctx.A2 == 0)
            {
                ctx.A3 = 0;
            }
            else
            {
                ctx.A3 = 0;
                ctx.T3 = 8;
                ctx.T2 = 26;
                // The slot number picks a 16-by-16 cell. Bits 0-2 set the column in steps of 16,
                // and bits 3-4 set the row in steps of 16 above 128. For slot 10, T0 is 0x21, A1
                // is 0x2F, A0 is 0x91, V1 is 0x9F and T1 is 474.
                ctx.T1 = ctx.S0 + 464;
                ctx.V1 = ctx.S0;
                ctx.V0 = ctx.V1 & 7;
                ctx.V0 = ctx.V0 << 4;
                ctx.T0 = ctx.V0 | 1;
                ctx.A1 = ctx.V0 | 15;
                ctx.V1 = ctx.V1 & 24;
                ctx.V1 = ctx.V1 << 1;
                ctx.A0 = ctx.V1 | 129;
                ctx.V1 = ctx.V1 | 143;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    // Only the first prim gets these fields and 6 at offset 50. Every other prim
                    // gets 8, the value the sparkle search treats as free.
                    if (ctx.A3 == 0)
                    {
                        ctx.V0 = 6;
                    }
                    else
                    {
                        ctx.V0 = 6;
                        mem.WriteU16(ctx.A2 + 50, (ushort)(ctx.T3 & 0xFFFF));
                        goto SetOrbClut;
                    }
                    mem.WriteU16(ctx.A2 + 26, (ushort)(ctx.T2 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 14, (ushort)(ctx.T1 & 0xFFFF));
                    mem.WriteU8(ctx.A2 + 36, (byte)(ctx.T0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 12, (byte)(ctx.T0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 48, (byte)(ctx.A1 & 0xFF));
                    mem.WriteU8(ctx.A2 + 24, (byte)(ctx.A1 & 0xFF));
                    mem.WriteU8(ctx.A2 + 25, (byte)(ctx.A0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 13, (byte)(ctx.A0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 49, (byte)(ctx.V1 & 0xFF));
                    mem.WriteU8(ctx.A2 + 37, (byte)(ctx.V1 & 0xFF));
                    mem.WriteU16(ctx.A2 + 50, (ushort)(ctx.V0 & 0xFFFF));
SetOrbClut:
                    ctx.V0 = 126;
                    mem.WriteU16(ctx.A2 + 38, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.A2 = mem.ReadU32(ctx.A2);
                    if (ctx.A2 == 0)
                    {
                        break;
                    }
                    ctx.A3 = ctx.A3 + 1;
                }
                ctx.A3 = ctx.A3 + 1;
            }
            ctx.V0 = 0xFFFF8000;
            mem.WriteU16(ctx.S1 + 4, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x4000;
            mem.WriteU32(ctx.S1 + 12, ctx.V0);
            ctx.V0 = 0x40;
            mem.WriteU16(ctx.S1 + 144, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0xFFFFFE00;
            mem.WriteU32(ctx.S1 + 148, ctx.V0);
            goto L_801C7F60;
L_801C78F0:
            ctx.V0 = mem.ReadU32(ctx.S1 + 12);
            ctx.V1 = mem.ReadU16(ctx.S1 + 144);
            ctx.A0 = mem.ReadU32(ctx.S1 + 148);
            // Each frame adds offset 148 to offset 12. When the 64-frame countdown at offset 144
            // reaches 0, it reloads and offset 148 is negated. The value therefore moves 64*0x200
            // = 0x8000 one way, then the same amount back, and does not drift.
            ctx.V1 = ctx.V1 - 1;
            ctx.V0 = ctx.V0 + ctx.A0;
            mem.WriteU16(ctx.S1 + 144, (ushort)(ctx.V1 & 0xFFFF));
            ctx.V1 = ctx.V1 & 0xFFFF;
            if (ctx.V1 != 0)
            {
                mem.WriteU32(ctx.S1 + 12, ctx.V0);
            }
            else
            {
                mem.WriteU32(ctx.S1 + 12, ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.S1 + 148);
                ctx.V1 = 0x40;
                mem.WriteU16(ctx.S1 + 144, (ushort)(ctx.V1 & 0xFFFF));
                ctx.V0 = 0u - ctx.V0;
                mem.WriteU32(ctx.S1 + 148, ctx.V0);
            }
            ctx.RA = 0x801C7930;
            MoveEntity_lib(ctx, m);
            // Offset 140 holds the slot index; it is sign-extended and doubled to address the slot
            // table.
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.S1 + 140);
            ctx.V1 = 0x10;
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 0x801D0000;
            ctx.At += ctx.V0;
            mem.WriteU16(ctx.At + 21132, (ushort)(ctx.V1 & 0xFFFF));
            goto L_801C7F60;
L_801C7950:
            ctx.S0 = ctx.S4 & 0xFFFF;
            ctx.A0 = ctx.S0;
            ctx.V0 = 0x80040000;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14264);
            ctx.A1 = 0x2000;
            ctx.RA = 0x801C796C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, ctx.V0);
            ctx.V0 = (uint)(ctx.S0 < 22u ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.A0 = ctx.SP + 32;
            }
            else
            {
                ctx.A0 = ctx.SP + 32;
                ctx.V0 = (uint)(ctx.S0 < 20u ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.A1 = 0;
                    goto ClearTexture;
                }
                ctx.A1 = 0;
                ctx.At = 0x80090000;
                ctx.At += ctx.S0;
                ctx.V0 = mem.ReadU8(ctx.At + 31076);
                ctx.V0 = ctx.V0 ^ 2;
                ctx.At = 0x80090000;
                ctx.At += ctx.S0;
                mem.WriteU8(ctx.At + 31076, (byte)(ctx.V0 & 0xFF));
            }
            ctx.A1 = 0;
ClearTexture:
            ctx.A2 = 0;
            ctx.A3 = 0;
            ctx.V0 = mem.ReadU32(ctx.S1 + 52);
            ctx.V1 = 0x10000;
            ctx.V0 = ctx.V0 | ctx.V1;
            mem.WriteU32(ctx.S1 + 52, ctx.V0);
            ctx.V0 = 0x100;
            // The rectangle is x 0, y 0x100, w 0x40 and h 0x10, and it is cleared with colour
            // 0,0,0. Before this, bit 0x10000 of offset 52 is set.
            mem.WriteU16(ctx.SP + 34, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x40;
            mem.WriteU16(ctx.SP + 36, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x10;
            mem.WriteU16(ctx.SP + 32, 0);
            mem.WriteU16(ctx.SP + 38, (ushort)(ctx.V0 & 0xFFFF));
            ctx.RA = 0x801C79E0;
            SoTN_main.ClearImage(ctx, m);
            ctx.A3 = 0;
            ctx.T0 = 0x10;
            ctx.A0 = 0x80;
            ctx.V1 = mem.ReadU32(ctx.S1 + 100);
            ctx.A1 = 0xA7;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000;
            ctx.V1 += 28652;
            ctx.A2 = ctx.V0 + ctx.V1;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                // Prim 0 gets a fixed setup: 0x10 and 0xA0 at offsets 8 and 10, and 0xF0 and 0x10
                // at offsets 24 and 25. Prims 1 and 2 get all four x/y pairs at (0x80, 0xA7) with
                // zero colour, so they start collapsed to one point.
                if (ctx.A3 != 0)
                {
                    ctx.V0 = 3;
                }
                else
                {
                    ctx.V0 = 3;
                    ctx.V0 = 6;
                    mem.WriteU8(ctx.A2 + 7, (byte)(ctx.V0 & 0xFF));
                    ctx.V0 = 0xA0;
                    mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 0xF0;
                    mem.WriteU8(ctx.A2 + 24, (byte)(ctx.V0 & 0xFF));
                    ctx.V0 = 0x1A1;
                    mem.WriteU16(ctx.A2 + 14, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 0x1FE;
                    mem.WriteU16(ctx.A2 + 38, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 8;
                    mem.WriteU16(ctx.A2 + 26, (ushort)(ctx.T0 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.T0 & 0xFFFF));
                    mem.WriteU8(ctx.A2 + 12, 0);
                    mem.WriteU8(ctx.A2 + 13, 0);
                    mem.WriteU8(ctx.A2 + 25, (byte)(ctx.T0 & 0xFF));
                    goto StorePrimType;
                }
                mem.WriteU8(ctx.A2 + 7, (byte)(ctx.V0 & 0xFF));
                ctx.V0 = 1;
                mem.WriteU16(ctx.A2 + 44, (ushort)(ctx.A0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 32, (ushort)(ctx.A0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 20, (ushort)(ctx.A0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.A0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 46, (ushort)(ctx.A1 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 34, (ushort)(ctx.A1 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 22, (ushort)(ctx.A1 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.A1 & 0xFFFF));
                mem.WriteU8(ctx.A2 + 40, 0);
                mem.WriteU8(ctx.A2 + 28, 0);
                mem.WriteU8(ctx.A2 + 16, 0);
                mem.WriteU8(ctx.A2 + 4, 0);
                mem.WriteU8(ctx.A2 + 41, 0);
                mem.WriteU8(ctx.A2 + 29, 0);
                mem.WriteU8(ctx.A2 + 17, 0);
                mem.WriteU8(ctx.A2 + 5, 0);
                mem.WriteU8(ctx.A2 + 42, 0);
                mem.WriteU8(ctx.A2 + 30, 0);
                mem.WriteU8(ctx.A2 + 18, 0);
                // Prim 1 gets 0x80 in the third colour byte of each corner, and prim 2 gets it in
                // the second. The 8-frame widening step later brings these down by 16 per frame.
                if (ctx.A3 != ctx.V0)
                {
                    mem.WriteU8(ctx.A2 + 6, 0);
                }
                else
                {
                    mem.WriteU8(ctx.A2 + 6, 0);
                    mem.WriteU8(ctx.A2 + 42, (byte)(ctx.A0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 30, (byte)(ctx.A0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 18, (byte)(ctx.A0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 6, (byte)(ctx.A0 & 0xFF));
                    goto SetPrimBlend;
                }
                mem.WriteU8(ctx.A2 + 41, (byte)(ctx.A0 & 0xFF));
                mem.WriteU8(ctx.A2 + 29, (byte)(ctx.A0 & 0xFF));
                mem.WriteU8(ctx.A2 + 17, (byte)(ctx.A0 & 0xFF));
                mem.WriteU8(ctx.A2 + 5, (byte)(ctx.A0 & 0xFF));
SetPrimBlend:
                ctx.V0 = 0x1FD;
                mem.WriteU16(ctx.A2 + 38, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0x11;
StorePrimType:
                mem.WriteU16(ctx.A2 + 50, (ushort)(ctx.V0 & 0xFFFF));
                ctx.A2 = mem.ReadU32(ctx.A2);
                ctx.A3 = ctx.A3 + 1;
                ctx.V0 = (uint)((int)ctx.A3 < 3 ? 1 : 0);
            } while (ctx.V0 != 0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 44);
            ctx.V0 = ctx.V0 + 1;
            goto StoreStep;
L_801C7B10:
            ctx.S0 = 0;
            ctx.S3 = 0x80080000;
            ctx.S3 = ctx.S3 - 4124;
            ctx.V0 = ctx.S3;
            ctx.A0 = 0x80180000;
            ctx.A0 = mem.ReadU32(ctx.A0 + 9904);
            // A3 counts from 3071 down to -1, so 3072 bytes are cleared starting at
            // 0x80080000-4124.
            ctx.A3 = 3071;
            mem.WriteU16(ctx.SP + 40, 0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                mem.WriteU8(ctx.V0, 0);
                ctx.A3 = ctx.A3 - 1;
                if ((int)ctx.A3 < 0)
                {
                    break;
                }
                ctx.V0 = ctx.V0 + 1;
            }
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.SP + 40, 0);
            ctx.S2 = ctx.S4 << 4;
            // Two strings are printed back to back. The first is the one whose pointer sits at
            // 0x80180000+9904. At its zero byte, printing switches to the string pointed to by the
            // first word of the item's record. S0 records that the switch has happened, so the
            // second zero byte ends the loop.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                ctx.V0 = mem.ReadU8(ctx.A0);
                if (ctx.V0 != 0)
                {
                    ctx.A1 = ctx.SP + 40;
                }
                else
                {
                    ctx.A1 = ctx.SP + 40;
                    if (ctx.S0 != 0)
                    {
                        ctx.S0 = 1;
                        break;
                    }
                    ctx.S0 = 1;
                    ctx.V0 = 0x80040000;
                    ctx.V0 = mem.ReadU32(ctx.V0 - 14256);
                    ctx.V0 = ctx.S2 + ctx.V0;
                    ctx.A0 = mem.ReadU32(ctx.V0);
                    continue;
                }
                ctx.A2 = ctx.S3;
                ctx.A3 = 0xC0;
                ctx.RA = 0x801C7B88;
                // The halfword at SP+40 is passed by address and read afterwards into offset 126.
                // BlitChar's return value becomes the next string position.
                BlitChar_lib(ctx, m);
                ctx.A0 = ctx.V0;
            }
            ctx.A0 = ctx.S3;
            ctx.A1 = 0;
            ctx.A2 = 0;
            ctx.A3 = 0;
            ctx.V0 = 0x100;
            // Arguments beyond the fourth go on the stack at SP+16, +20 and +24.
            mem.WriteU32(ctx.SP + 16, ctx.V0);
            ctx.V0 = 0x180;
            mem.WriteU32(ctx.SP + 20, ctx.V0);
            ctx.V0 = 0x10;
            mem.WriteU32(ctx.SP + 24, ctx.V0);
            ctx.RA = 0x801C7BBC;
            SoTN_main.LoadTPage(ctx, m);
            ctx.V0 = mem.ReadU16(ctx.S1 + 44);
            // Offset 124 becomes the frame timer for the following steps, and offset 126 keeps the
            // final cursor value.
            mem.WriteU16(ctx.S1 + 124, 0);
            ctx.V1 = mem.ReadU16(ctx.SP + 40);
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S1 + 126, (ushort)(ctx.V1 & 0xFFFF));
            mem.WriteU16(ctx.S1 + 44, (ushort)(ctx.V0 & 0xFFFF));
            goto L_801C7F60;
L_801C7BD8:
            ctx.V1 = mem.ReadU32(ctx.S1 + 100);
            ctx.A3 = 0;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000;
            ctx.At += ctx.V0;
            // This reads the link word of prim 0, so the loop starts at prim 1 and changes prims 1
            // and 2 but never prim 0.
            ctx.A2 = mem.ReadU32(ctx.At + 28652);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                if (ctx.A3 == 0)
                {
                    ctx.A0 = mem.ReadU16(ctx.A2 + 22);
                    ctx.A1 = mem.ReadU16(ctx.A2 + 46);
                    ctx.V0 = mem.ReadU16(ctx.A2 + 32);
                    ctx.V1 = mem.ReadU16(ctx.A2 + 44);
                    ctx.A0 = ctx.A0 - 4;
                    ctx.A1 = ctx.A1 + 2;
                    ctx.V0 = ctx.V0 - 3;
                    ctx.V1 = ctx.V1 + 3;
                    mem.WriteU16(ctx.A2 + 32, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 44, (ushort)(ctx.V1 & 0xFFFF));
                }
                else
                {
                    ctx.A0 = mem.ReadU16(ctx.A2 + 22);
                    ctx.A1 = mem.ReadU16(ctx.A2 + 46);
                    ctx.V0 = mem.ReadU16(ctx.A2 + 8);
                    ctx.V1 = mem.ReadU16(ctx.A2 + 20);
                    ctx.A0 = ctx.A0 - 2;
                    ctx.A1 = ctx.A1 + 4;
                    ctx.V0 = ctx.V0 - 3;
                    ctx.V1 = ctx.V1 + 3;
                    mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 20, (ushort)(ctx.V1 & 0xFFFF));
                }
                mem.WriteU16(ctx.A2 + 22, (ushort)(ctx.A0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.A0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 46, (ushort)(ctx.A1 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 34, (ushort)(ctx.A1 & 0xFFFF));
                ctx.A2 = mem.ReadU32(ctx.A2);
                ctx.A3 = ctx.A3 + 1;
                ctx.V0 = (uint)((int)ctx.A3 < 2 ? 1 : 0);
            } while (ctx.V0 != 0);
            goto AdvanceTimer;
L_801C7C88:
            ctx.A3 = 0;
            ctx.A2 = 0x92490000;
            ctx.A1 = mem.ReadU16(ctx.S1 + 124);
            ctx.A2 = ctx.A2 | 0x2493;
            ctx.V0 = ctx.A1 + 1;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 = ctx.V1 + ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.A0 = ctx.A1 << 4;
            ctx.A0 = ctx.A0 - ctx.A1;
            ctx.A0 = ctx.A0 << 3;
            // The multiply by 0x92492493, then adding A0, shifting right by 2 and subtracting the
            // sign bit, divides A0 by 7 and truncates toward zero. A0 is timer*120 here. For timer
            // 7, A0 is 840, HI is -360, -360+840 is 480, and 480>>2 gives 120. The timer runs 0 to
            // 7 in this step, so the result runs 0 to 120.
            long magicProduct = (long)(int)ctx.A0 * (long)(int)ctx.A2;
            ctx.LO = (uint)magicProduct;
            ctx.HI = (uint)(magicProduct >> 32);
            ctx.V0 = 0x80;
            // T1 and T0 are 128 minus and plus 12*(timer+1). Timer 0 gives 116 and 140, and timer
            // 7 gives 32 and 224.
            ctx.T1 = ctx.V0 - ctx.V1;
            ctx.T0 = ctx.V1 + 128;
            ctx.V1 = mem.ReadU32(ctx.S1 + 100);
            ctx.A1 = ctx.A1 << 1;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000;
            ctx.At += ctx.V0;
            // This also starts from the link word of prim 0, so the first pass works on prim 1.
            ctx.A2 = mem.ReadU32(ctx.At + 28652);
            ctx.V0 = ctx.HI;
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = (uint)((int)ctx.V0 >> 2);
            ctx.A0 = (uint)((int)ctx.A0 >> 31);
            ctx.A0 = ctx.V0 - ctx.A0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                if (ctx.A3 != 0)
                {
                    ctx.V0 = ctx.A0 + 104;
                }
                else
                {
                    // A0+104 and 152-A0 are 104 and 152 at timer 0 but 224 and 32 at timer 7, so
                    // these two x values cross over as the shape widens.
                    ctx.V0 = ctx.A0 + 104;
                    mem.WriteU16(ctx.A2 + 32, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 152;
                    ctx.V0 = ctx.V0 - ctx.A0;
                    mem.WriteU16(ctx.A2 + 20, (ushort)(ctx.T1 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.T0 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 44, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.At = 0x80180000;
                    ctx.At += ctx.A1;
                    // The four 8-entry halfword tables at 0x80180000+9908, +9924, +9940 and +9956
                    // are indexed by timer*2, held in A1. The timer must therefore stay below 8,
                    // and AdvanceTimer moves on as soon as it reaches 8.
                    ctx.V0 = mem.ReadU16(ctx.At + 9924);
                    ctx.V0 = ctx.V0 + 167;
                    mem.WriteU16(ctx.A2 + 22, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = mem.ReadU8(ctx.A2 + 42);
                    ctx.At = 0x80180000;
                    ctx.At += ctx.A1;
                    ctx.V1 = mem.ReadU16(ctx.At + 9908);
                    // Each frame takes 16 from a colour byte that starts at 0x80, so it reaches 0
                    // on the eighth frame. Any further frame would wrap the byte to 0xF0.
                    ctx.V0 = ctx.V0 - 16;
                    ctx.V1 = ctx.V1 + 167;
                    mem.WriteU8(ctx.A2 + 42, (byte)(ctx.V0 & 0xFF));
                    mem.WriteU8(ctx.A2 + 30, (byte)(ctx.V0 & 0xFF));
                    goto StoreOrbBottom;
                }
                mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 152;
                ctx.V0 = ctx.V0 - ctx.A0;
                mem.WriteU16(ctx.A2 + 20, (ushort)(ctx.V0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 44, (ushort)(ctx.T1 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 32, (ushort)(ctx.T0 & 0xFFFF));
                ctx.At = 0x80180000;
                ctx.At += ctx.A1;
                ctx.V0 = mem.ReadU16(ctx.At + 9940);
                ctx.V0 = ctx.V0 + 167;
                mem.WriteU16(ctx.A2 + 22, (ushort)(ctx.V0 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = mem.ReadU8(ctx.A2 + 17);
                ctx.At = 0x80180000;
                ctx.At += ctx.A1;
                ctx.V1 = mem.ReadU16(ctx.At + 9956);
                ctx.V0 = ctx.V0 - 16;
                ctx.V1 = ctx.V1 + 167;
                mem.WriteU8(ctx.A2 + 17, (byte)(ctx.V0 & 0xFF));
                mem.WriteU8(ctx.A2 + 5, (byte)(ctx.V0 & 0xFF));
StoreOrbBottom:
                mem.WriteU16(ctx.A2 + 46, (ushort)(ctx.V1 & 0xFFFF));
                mem.WriteU16(ctx.A2 + 34, (ushort)(ctx.V1 & 0xFFFF));
                ctx.A2 = mem.ReadU32(ctx.A2);
                ctx.A3 = ctx.A3 + 1;
                // There are three passes. The first prim takes the A3 == 0 layout, and the next
                // two both take the other layout.
                ctx.V0 = (uint)((int)ctx.A3 < 3 ? 1 : 0);
            } while (ctx.V0 != 0);
AdvanceTimer:
            ctx.V0 = mem.ReadU16(ctx.S1 + 124);
            ctx.V1 = 8;
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S1 + 124, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = ctx.V0 & 0xFFFF;
            // Each step that ends at AdvanceTimer lasts exactly 8 frames. On the eighth, the timer
            // returns to 0 and the step advances.
            if (ctx.V0 != ctx.V1)
            {
                goto L_801C7F60;
            }
            ctx.V0 = mem.ReadU16(ctx.S1 + 44);
            mem.WriteU16(ctx.S1 + 124, 0);
            ctx.V0 = ctx.V0 + 1;
StoreStep:
            mem.WriteU16(ctx.S1 + 44, (ushort)(ctx.V0 & 0xFFFF));
            goto L_801C7F60;
L_801C7E00:
            ctx.V1 = mem.ReadU32(ctx.S1 + 100);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 += ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000;
            ctx.V1 += 28652;
            ctx.A2 = ctx.V0 + ctx.V1;
            ctx.V1 = mem.ReadU16(ctx.S1 + 126);
            ctx.V0 = 0x80;
            mem.WriteU16(ctx.A2 + 50, 0);
            // Prim 0's x becomes 128 minus the stored cursor value, so 40 gives 88. The timer,
            // which was zeroed when the previous step ended, destroys the orb on the frame it
            // reaches 97.
            ctx.V0 = ctx.V0 - ctx.V1;
            mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = mem.ReadU16(ctx.S1 + 124);
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S1 + 124, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = mem.ReadU16(ctx.S1 + 124);
            ctx.V0 = (uint)(ctx.V0 < 97u ? 1 : 0);
            if (ctx.V0 != 0)
            {
                goto L_801C7F60;
            }
DestroySelf:
            ctx.A0 = ctx.S1;
            ctx.RA = 0x801C7E68;
            DestroyEntity_lib(ctx, m);
            goto Epilogue;
SpawnSparkle:
            ZalriVel.Runtime.Interrupts.Poll(ctx, m);
            ctx.V0 = 26;
            mem.WriteU16(ctx.A2 + 26, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x1B1;
            mem.WriteU16(ctx.A2 + 14, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x10;
            mem.WriteU8(ctx.A2 + 48, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 24, (byte)(ctx.V0 & 0xFF));
            ctx.V0 = 0x50;
            mem.WriteU8(ctx.A2 + 25, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 13, (byte)(ctx.V0 & 0xFF));
            ctx.V0 = 0x60;
            mem.WriteU8(ctx.A2 + 36, 0);
            mem.WriteU8(ctx.A2 + 12, 0);
            mem.WriteU8(ctx.A2 + 49, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 37, (byte)(ctx.V0 & 0xFF));
            ctx.V1 = mem.ReadU16(ctx.S1 + 130);
            ctx.S0 = mem.ReadU16(ctx.S1 + 2);
            // The low 3 bits of offset 130 index 8-entry halfword tables of x offsets (9972) and y
            // offsets (9988); counter 11 uses entry 3. The sparkle is a 12-by-12 square centred on
            // the entity position plus that offset.
            ctx.V1 = ctx.V1 & 7;
            ctx.V1 = ctx.V1 << 1;
            ctx.At = 0x80180000;
            ctx.At += ctx.V1;
            ctx.V0 = mem.ReadU16(ctx.At + 9972);
            ctx.V0 = ctx.S0 + ctx.V0;
            ctx.A0 = ctx.V0 - 6;
            ctx.V0 = ctx.V0 + 6;
            mem.WriteU16(ctx.A2 + 32, (ushort)(ctx.A0 & 0xFFFF));
            mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.A0 & 0xFFFF));
            mem.WriteU16(ctx.A2 + 44, (ushort)(ctx.V0 & 0xFFFF));
            mem.WriteU16(ctx.A2 + 20, (ushort)(ctx.V0 & 0xFFFF));
            ctx.S0 = mem.ReadU16(ctx.S1 + 6);
            ctx.At = 0x80180000;
            ctx.At += ctx.V1;
            ctx.V1 = mem.ReadU16(ctx.At + 9988);
            ctx.V0 = 0x80;
            mem.WriteU8(ctx.A2 + 40, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 28, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 16, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 4, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 41, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 29, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 17, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 5, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 42, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 30, (byte)(ctx.V0 & 0xFF));
            ctx.V1 = ctx.S0 + ctx.V1;
            ctx.A0 = ctx.V1 - 6;
            ctx.V1 = ctx.V1 + 6;
            mem.WriteU16(ctx.A2 + 22, (ushort)(ctx.A0 & 0xFFFF));
            mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.A0 & 0xFFFF));
            mem.WriteU16(ctx.A2 + 46, (ushort)(ctx.V1 & 0xFFFF));
            mem.WriteU16(ctx.A2 + 34, (ushort)(ctx.V1 & 0xFFFF));
            mem.WriteU8(ctx.A2 + 18, (byte)(ctx.V0 & 0xFF));
            mem.WriteU8(ctx.A2 + 6, (byte)(ctx.V0 & 0xFF));
            ctx.V0 = 0x7F;
            mem.WriteU16(ctx.A2 + 38, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x37;
            mem.WriteU8(ctx.A2 + 19, 0);
            // Offset 19 is the sparkle's age and starts at 0. Any value at offset 50 other than 8
            // makes UpdateSparkles animate the prim.
            mem.WriteU16(ctx.A2 + 50, (ushort)(ctx.V0 & 0xFFFF));
            goto ResetSparkleTimer;
L_801C7F60:
            ctx.V0 = mem.ReadU16(ctx.S1 + 44);
            // Blinking and new sparkles happen only while the step is below 2. Later steps jump
            // straight to UpdateSparkles, so sparkles already live still finish fading.
            ctx.V0 = (uint)(ctx.V0 < 2u ? 1 : 0);
            if (ctx.V0 == 0)
            {
                goto UpdateSparkles;
            }
            ctx.A1 = 0x80040000;
            ctx.A1 = mem.ReadU16(ctx.A1 - 13928);
            ctx.A0 = ctx.S1;
            ctx.RA = 0x801C7F84;
            BlinkItem_lib(ctx, m);
            ctx.V0 = mem.ReadU32(ctx.S1 + 100);
            ctx.A3 = 2;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 += ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 += ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V0 = 0x80080000;
            ctx.V0 += 28652;
            ctx.A2 = ctx.V1 + ctx.V0;
            // Three link reads starting from prim 0 reach prim 3, because sparkles use prim 3
            // onward.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                ctx.A2 = mem.ReadU32(ctx.A2);
                ctx.A3 = ctx.A3 - 1;
            } while ((int)ctx.A3 >= 0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 128);
            // Offset 128 is a 4-frame spawn countdown; while it is nonzero, the only change is a
            // decrement.
            if (ctx.V0 != 0)
            {
                ctx.A3 = 0;
                goto CountDownSparkle;
            }
            ctx.A3 = 0;
            ctx.V1 = 8;
            // At most 4 prims, 3 to 6, are checked for 8 at offset 50. Whether or not one is
            // found, the countdown reloads to 4 and the counter at offset 130 advances. If every
            // sparkle is busy, the next try waits 4 frames.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                ctx.V0 = mem.ReadU16(ctx.A2 + 50);
                if (ctx.V0 == ctx.V1)
                {
                    ctx.A3 = ctx.A3 + 1;
                    goto SpawnSparkle;
                }
                ctx.A3 = ctx.A3 + 1;
                ctx.A2 = mem.ReadU32(ctx.A2);
                ctx.V0 = (uint)((int)ctx.A3 < 4 ? 1 : 0);
            } while (ctx.V0 != 0);
ResetSparkleTimer:
            ctx.V0 = mem.ReadU16(ctx.S1 + 130);
            ctx.V1 = 4;
            mem.WriteU16(ctx.S1 + 128, (ushort)(ctx.V1 & 0xFFFF));
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S1 + 130, (ushort)(ctx.V0 & 0xFFFF));
            goto UpdateSparkles;
CountDownSparkle:
            ctx.V0 = mem.ReadU16(ctx.S1 + 128);
            ctx.V0 = ctx.V0 - 1;
            mem.WriteU16(ctx.S1 + 128, (ushort)(ctx.V0 & 0xFFFF));
UpdateSparkles:
            ctx.V0 = mem.ReadU32(ctx.S1 + 100);
            ctx.A3 = 2;
            ctx.V1 = ctx.V0 << 1;
            ctx.V1 += ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 += ctx.V0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V0 = 0x80080000;
            ctx.V0 += 28652;
            ctx.A2 = ctx.V1 + ctx.V0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                ctx.A2 = mem.ReadU32(ctx.A2);
                ctx.A3 = ctx.A3 - 1;
            } while ((int)ctx.A3 >= 0);
            if (ctx.A2 == 0)
            {
                ctx.A3 = 8;
            }
            else
            {
                ctx.A3 = 8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    ctx.V0 = mem.ReadU16(ctx.A2 + 50);
                    if (ctx.V0 != ctx.A3)
                    {
                        ctx.V0 = mem.ReadU8(ctx.A2 + 19);
                        // The low two bits of the age choose which corners move. When they are
                        // nonzero, y at 22 and 46 drops by one while 10 and 34 take the old
                        // values. When they are zero, y at 46/34 drops by two, and the x pairs
                        // 32/8 and 44/20 step one toward each other.
                        ctx.V0 = ctx.V0 & 3;
                        if (ctx.V0 != 0)
                        {
                            ctx.V1 = mem.ReadU16(ctx.A2 + 22);
                            ctx.A0 = mem.ReadU16(ctx.A2 + 46);
                            ctx.V0 = ctx.V1 - 1;
                            mem.WriteU16(ctx.A2 + 22, (ushort)(ctx.V0 & 0xFFFF));
                            ctx.V0 = ctx.A0 - 1;
                            mem.WriteU16(ctx.A2 + 10, (ushort)(ctx.V1 & 0xFFFF));
                            mem.WriteU16(ctx.A2 + 46, (ushort)(ctx.V0 & 0xFFFF));
                            mem.WriteU16(ctx.A2 + 34, (ushort)(ctx.A0 & 0xFFFF));
                        }
                        else
                        {
                            ctx.V0 = mem.ReadU16(ctx.A2 + 46);
                            ctx.V1 = mem.ReadU16(ctx.A2 + 32);
                            ctx.A0 = mem.ReadU16(ctx.A2 + 44);
                            ctx.V0 = ctx.V0 - 2;
                            mem.WriteU16(ctx.A2 + 46, (ushort)(ctx.V0 & 0xFFFF));
                            mem.WriteU16(ctx.A2 + 34, (ushort)(ctx.V0 & 0xFFFF));
                            ctx.V0 = ctx.V1 + 1;
                            mem.WriteU16(ctx.A2 + 32, (ushort)(ctx.V0 & 0xFFFF));
                            ctx.V0 = ctx.A0 - 1;
                            mem.WriteU16(ctx.A2 + 8, (ushort)(ctx.V1 & 0xFFFF));
                            mem.WriteU16(ctx.A2 + 44, (ushort)(ctx.V0 & 0xFFFF));
                            mem.WriteU16(ctx.A2 + 20, (ushort)(ctx.A0 & 0xFFFF));
                        }
                        ctx.V1 = mem.ReadU8(ctx.A2 + 40);
                        ctx.A0 = mem.ReadU8(ctx.A2 + 41);
                        ctx.V0 = mem.ReadU8(ctx.A2 + 19);
                        ctx.V1 = ctx.V1 - 6;
                        ctx.V0 = ctx.V0 + 1;
                        mem.WriteU8(ctx.A2 + 19, (byte)(ctx.V0 & 0xFF));
                        ctx.V0 = mem.ReadU8(ctx.A2 + 42);
                        ctx.A1 = mem.ReadU8(ctx.A2 + 19);
                        ctx.A0 = ctx.A0 - 6;
                        mem.WriteU8(ctx.A2 + 40, (byte)(ctx.V1 & 0xFF));
                        mem.WriteU8(ctx.A2 + 28, (byte)(ctx.V1 & 0xFF));
                        mem.WriteU8(ctx.A2 + 16, (byte)(ctx.V1 & 0xFF));
                        mem.WriteU8(ctx.A2 + 4, (byte)(ctx.V1 & 0xFF));
                        mem.WriteU8(ctx.A2 + 41, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A2 + 29, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A2 + 17, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A2 + 5, (byte)(ctx.A0 & 0xFF));
                        ctx.V0 = ctx.V0 - 6;
                        // Every frame lowers each colour byte by 6 and raises the age by one. At
                        // age 17, writing 8 to offset 50 frees the sparkle. Since 17*6 = 102 is
                        // less than 0x80, the bytes finish at 26 and never wrap.
                        ctx.A1 = (uint)(ctx.A1 < 17u ? 1 : 0);
                        mem.WriteU8(ctx.A2 + 42, (byte)(ctx.V0 & 0xFF));
                        mem.WriteU8(ctx.A2 + 30, (byte)(ctx.V0 & 0xFF));
                        mem.WriteU8(ctx.A2 + 18, (byte)(ctx.V0 & 0xFF));
                        if (ctx.A1 != 0)
                        {
                            mem.WriteU8(ctx.A2 + 6, (byte)(ctx.V0 & 0xFF));
                        }
                        else
                        {
                            mem.WriteU8(ctx.A2 + 6, (byte)(ctx.V0 & 0xFF));
                            mem.WriteU16(ctx.A2 + 50, (ushort)(ctx.A3 & 0xFFFF));
                        }
                    }
                    ctx.A2 = mem.ReadU32(ctx.A2);
                } while (ctx.A2 != 0);
            }
Epilogue:
            ctx.RA = mem.ReadU32(ctx.SP + 72);
            ctx.S5 = mem.ReadU32(ctx.SP + 68);
            ctx.S4 = mem.ReadU32(ctx.SP + 64);
            ctx.S3 = mem.ReadU32(ctx.SP + 60);
            ctx.S2 = mem.ReadU32(ctx.SP + 56);
            ctx.S1 = mem.ReadU32(ctx.SP + 52);
            ctx.S0 = mem.ReadU32(ctx.SP + 48);
            ctx.SP += 80;
            return;
L_801C82DC:
            ctx.A0 = 0x80180000;
            ctx.A0 += 2060;
            ctx.RA = 0x801C82EC;
            InitializeEntity_lib(ctx, m);
            ctx.V1 = 0x10000;
            ctx.V0 = mem.ReadU32(ctx.S0 + 52);
            ctx.A0 = mem.ReadU16(ctx.S0 + 48);
            // Bit 0x10000 is set and bit 0x8000000 is toggled in offset 52. A params value of 0 is
            // replaced with 0x60, which the final step uses as its duration.
            ctx.V0 = ctx.V0 | ctx.V1;
            ctx.V1 = 0x8000000;
            ctx.V0 = ctx.V0 ^ ctx.V1;
            if (ctx.A0 != 0)
            {
                mem.WriteU32(ctx.S0 + 52, ctx.V0);
            }
            else
            {
                mem.WriteU32(ctx.S0 + 52, ctx.V0);
                ctx.V0 = 0x60;
                mem.WriteU16(ctx.S0 + 48, (ushort)(ctx.V0 & 0xFFFF));
            }
            ctx.A0 = 4;
            ctx.V0 = 0x80040000;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14408);
            ctx.A1 = 3;
            ctx.RA = 0x801C832C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            ctx.A0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFF;
            if (ctx.A0 != ctx.V0)
            {
                ctx.V0 = ctx.A0 << 1;
            }
            else
            {
                ctx.V0 = ctx.A0 << 1;
                mem.WriteU16(ctx.S0 + 44, 0);
                goto Epilogue2;
            }
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.A0;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000;
            ctx.V1 = ctx.V1 + 28652;
            ctx.A1 = ctx.V0 + ctx.V1;
            ctx.V0 = mem.ReadU32(ctx.S0 + 52);
            ctx.V1 = 0x800000;
            mem.WriteU32(ctx.S0 + 100, ctx.A0);
            ctx.V0 = ctx.V0 | ctx.V1;
            if (ctx.A1 == 0)
            {
                mem.WriteU32(ctx.S0 + 52, ctx.V0);
            }
            else
            {
                mem.WriteU32(ctx.S0 + 52, ctx.V0);
                ctx.V0 = 8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    mem.WriteU16(ctx.A1 + 50, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.A1 = mem.ReadU32(ctx.A1);
                } while (ctx.A1 != 0);
            }
            // The first two bytes at the pointer in offset 124 are the width and height, saved at
            // 128 and 130. The pointer then moves past them so it addresses the text.
            ctx.A0 = mem.ReadU32(ctx.S0 + 124);
            ctx.V0 = mem.ReadU8(ctx.A0);
            mem.WriteU16(ctx.S0 + 128, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = mem.ReadU32(ctx.S0 + 124);
            ctx.V1 = mem.ReadU8(ctx.A0 + 1);
            ctx.V0 = ctx.V0 + 2;
            mem.WriteU32(ctx.S0 + 124, ctx.V0);
            mem.WriteU16(ctx.S0 + 130, (ushort)(ctx.V1 & 0xFFFF));
            goto Epilogue2;
L_801C83C0:
            ctx.A0 = ctx.SP + 32;
            ctx.A1 = 0;
            ctx.A2 = 0;
            ctx.V0 = 0x180;
            // The rectangle is x 0, y 0x180, w 0x40, with its height taken from offset 130.
            mem.WriteU16(ctx.SP + 34, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x40;
            mem.WriteU16(ctx.SP + 32, 0);
            mem.WriteU16(ctx.SP + 36, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = mem.ReadU16(ctx.S0 + 130);
            ctx.A3 = 0;
            mem.WriteU16(ctx.SP + 38, (ushort)(ctx.V0 & 0xFFFF));
            ctx.RA = 0x801C83F0;
            SoTN_main.ClearImage(ctx, m);
            ctx.V1 = mem.ReadU32(ctx.S0 + 100);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 0x80080000;
            ctx.V1 = ctx.V1 + 28652;
            ctx.A1 = ctx.V0 + ctx.V1;
            if (ctx.A1 == 0)
            {
                ctx.A2 = 0;
            }
            else
            {
                ctx.A2 = 0;
                ctx.A0 = 0x80;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    if (ctx.A2 != 0)
                    {
                        ctx.V0 = 3;
                    }
                    else
                    {
                        ctx.V0 = 3;
                        ctx.V0 = 6;
                        mem.WriteU8(ctx.A1 + 7, (byte)(ctx.V0 & 0xFF));
                        ctx.V0 = 0x10;
                        mem.WriteU16(ctx.A1 + 26, (ushort)(ctx.V0 & 0xFFFF));
                        // Prim 0 is centred on the entity at x - width/2 and y - height/2; width
                        // 64 at x 128 gives 96.
                        ctx.V0 = mem.ReadU16(ctx.S0 + 128);
                        ctx.V1 = mem.ReadU16(ctx.S0 + 2);
                        ctx.V0 = ctx.V0 >> 1;
                        ctx.V1 = ctx.V1 - ctx.V0;
                        mem.WriteU16(ctx.A1 + 8, (ushort)(ctx.V1 & 0xFFFF));
                        ctx.V0 = mem.ReadU16(ctx.S0 + 130);
                        ctx.V1 = mem.ReadU16(ctx.S0 + 6);
                        mem.WriteU8(ctx.A1 + 12, 0);
                        mem.WriteU8(ctx.A1 + 13, (byte)(ctx.A0 & 0xFF));
                        ctx.V0 = ctx.V0 >> 1;
                        ctx.V1 = ctx.V1 - ctx.V0;
                        mem.WriteU16(ctx.A1 + 10, (ushort)(ctx.V1 & 0xFFFF));
                        ctx.V0 = mem.ReadU8(ctx.S0 + 128);
                        mem.WriteU8(ctx.A1 + 24, (byte)(ctx.V0 & 0xFF));
                        ctx.V1 = mem.ReadU8(ctx.S0 + 130);
                        ctx.V0 = 0x1A1;
                        mem.WriteU16(ctx.A1 + 14, (ushort)(ctx.V0 & 0xFFFF));
                        ctx.V0 = 0x1FD;
                        mem.WriteU16(ctx.A1 + 38, (ushort)(ctx.V0 & 0xFFFF));
                        ctx.V0 = 8;
                        mem.WriteU16(ctx.A1 + 50, (ushort)(ctx.V0 & 0xFFFF));
                        mem.WriteU8(ctx.A1 + 25, (byte)(ctx.V1 & 0xFF));
                        goto NextBannerPrim;
                    }
                    mem.WriteU8(ctx.A1 + 7, (byte)(ctx.V0 & 0xFF));
                    // Prims 1 and 2 become flat lines reaching from x - width/2 - 4 to x + width/2
                    // + 4. Prim 1 sits height/2+4 above the entity and prim 2 the same distance
                    // below, so height 16 at y 100 gives 88 and 112.
                    ctx.V1 = mem.ReadU16(ctx.S0 + 128);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 2);
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V0 = ctx.V0 - 4;
                    mem.WriteU16(ctx.A1 + 32, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A1 + 8, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V1 = mem.ReadU16(ctx.S0 + 128);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 2);
                    mem.WriteU8(ctx.A1 + 40, 0);
                    mem.WriteU8(ctx.A1 + 28, 0);
                    mem.WriteU8(ctx.A1 + 16, 0);
                    mem.WriteU8(ctx.A1 + 4, 0);
                    mem.WriteU8(ctx.A1 + 41, 0);
                    mem.WriteU8(ctx.A1 + 29, 0);
                    mem.WriteU8(ctx.A1 + 17, 0);
                    mem.WriteU8(ctx.A1 + 5, 0);
                    mem.WriteU8(ctx.A1 + 42, 0);
                    mem.WriteU8(ctx.A1 + 30, 0);
                    mem.WriteU8(ctx.A1 + 18, 0);
                    mem.WriteU8(ctx.A1 + 6, 0);
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 + 4;
                    mem.WriteU16(ctx.A1 + 44, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A1 + 20, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 1;
                    if (ctx.A2 == ctx.V0)
                    {
                        ctx.V1 = mem.ReadU16(ctx.S0 + 130);
                        ctx.V0 = mem.ReadU16(ctx.S0 + 6);
                        mem.WriteU8(ctx.A1 + 42, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 30, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 18, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 6, (byte)(ctx.A0 & 0xFF));
                        ctx.V1 = ctx.V1 >> 1;
                        ctx.V0 = ctx.V0 - ctx.V1;
                        ctx.V0 = ctx.V0 - 4;
                    }
                    else
                    {
                        ctx.V1 = mem.ReadU16(ctx.S0 + 130);
                        ctx.V0 = mem.ReadU16(ctx.S0 + 6);
                        mem.WriteU8(ctx.A1 + 41, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 29, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 17, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 5, (byte)(ctx.A0 & 0xFF));
                        ctx.V1 = ctx.V1 >> 1;
                        ctx.V0 = ctx.V0 + ctx.V1;
                        ctx.V0 = ctx.V0 + 4;
                    }
                    mem.WriteU16(ctx.A1 + 46, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A1 + 34, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A1 + 22, (ushort)(ctx.V0 & 0xFFFF));
                    mem.WriteU16(ctx.A1 + 10, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 0x1FC;
                    mem.WriteU16(ctx.A1 + 38, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 0x11;
                    mem.WriteU16(ctx.A1 + 50, (ushort)(ctx.V0 & 0xFFFF));
NextBannerPrim:
                    ctx.A1 = mem.ReadU32(ctx.A1);
                    if (ctx.A1 == 0)
                    {
                        break;
                    }
                    ctx.A2 = ctx.A2 + 1;
                }
                ctx.A2 = ctx.A2 + 1;
            }
            ctx.V0 = mem.ReadU16(ctx.S0 + 44);
            ctx.V0 = ctx.V0 + 1;
            goto StoreStep2;
L_801C859C:
            ctx.V0 = mem.ReadU16(ctx.S0 + 128);
            ctx.V1 = mem.ReadU16(ctx.S0 + 130);
            ctx.V0 = ctx.V0 >> 1;
            // The clear covers (width/2)*height bytes, so width 64 and height 16 give 512. The
            // product is recomputed on every pass, and a product of zero or less clears nothing.
            long areaProduct = (long)(int)ctx.V0 * (long)(int)ctx.V1;
            ctx.LO = (uint)areaProduct;
            ctx.HI = (uint)(areaProduct >> 32);
            ctx.S2 = 0x80080000;
            ctx.S2 = ctx.S2 - 4124;
            ctx.S1 = ctx.S2;
            ctx.A0 = mem.ReadU32(ctx.S0 + 124);
            ctx.A2 = 0;
            ctx.V0 = ctx.LO;
            if ((int)ctx.V0 <= 0)
            {
                mem.WriteU16(ctx.SP + 40, 0);
            }
            else
            {
                mem.WriteU16(ctx.SP + 40, 0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    mem.WriteU8(ctx.S1, 0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 128);
                    ctx.V1 = mem.ReadU16(ctx.S0 + 130);
                    ctx.V0 = ctx.V0 >> 1;
                    long loopProduct = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)loopProduct;
                    ctx.HI = (uint)(loopProduct >> 32);
                    ctx.A2 = ctx.A2 + 1;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)((int)ctx.A2 < (int)ctx.V0 ? 1 : 0);
                    if (ctx.V0 == 0)
                    {
                        break;
                    }
                    ctx.S1 = ctx.S1 + 1;
                }
                ctx.S1 = ctx.S1 + 1;
                ctx.S1 = ctx.S2;
            }
            ctx.S3 = 1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                ctx.V0 = mem.ReadU8(ctx.A0);
                if (ctx.V0 == 0)
                {
                    ctx.A1 = 0;
                    break;
                }
                ctx.A1 = 0;
                if (ctx.V0 != ctx.S3)
                {
                    ctx.A1 = ctx.SP + 40;
                }
                else
                {
                    ctx.A1 = ctx.SP + 40;
                    ctx.V0 = mem.ReadU16(ctx.S0 + 128);
                    ctx.A0 = ctx.A0 + 1;
                    mem.WriteU16(ctx.SP + 40, 0);
                    // A text byte of 1 resets the cursor to 0 and moves the write position to S2 +
                    // width*8. That is width/2 bytes per row times 16 rows. It is always measured
                    // from S2, so every byte of 1 lands on that same second line.
                    ctx.V0 = ctx.V0 << 3;
                    ctx.S1 = ctx.S2 + ctx.V0;
                    continue;
                }
                ctx.A3 = mem.ReadU16(ctx.S0 + 128);
                ctx.A2 = ctx.S1;
                ctx.A3 = ctx.A3 >> 1;
                ctx.RA = 0x801C863C;
                BlitChar_lib(ctx, m);
                ctx.A0 = ctx.V0;
            }
            ctx.A0 = ctx.S2;
            ctx.V0 = 0x180;
            mem.WriteU32(ctx.SP + 16, ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S0 + 128);
            ctx.A2 = 0;
            mem.WriteU32(ctx.SP + 20, ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S0 + 130);
            ctx.A3 = 0;
            mem.WriteU32(ctx.SP + 24, ctx.V0);
            ctx.RA = 0x801C866C;
            SoTN_main.LoadTPage(ctx, m);
            goto AdvanceStep2;
L_801C8674:
            ctx.V0 = mem.ReadU16(ctx.S0 + 134);
            ctx.V1 = mem.ReadU32(ctx.S0 + 100);
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S0 + 134, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000;
            ctx.At += ctx.V0;
            ctx.A1 = mem.ReadU32(ctx.At + 28652);
            if (ctx.A1 == 0)
            {
                ctx.A2 = 0;
            }
            else
            {
                ctx.A2 = 0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(ctx, m);
                    if (ctx.A2 == 0)
                    {
                        ctx.V0 = mem.ReadU16(ctx.S0 + 130);
                        ctx.V1 = mem.ReadU16(ctx.S0 + 134);
                        ctx.V0 = ctx.V0 + 8;
                        // d = (height+8)*timer/8. Adding 7 before the shift makes a negative
                        // product round toward zero, as a division would. For height 16 at timer
                        // 8, d is 24*8/8 = 24. That is the full box height, including the 4-pixel
                        // margins above and below, and on that frame the step advances.
                        long scaleProduct = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                        ctx.LO = (uint)scaleProduct;
                        ctx.HI = (uint)(scaleProduct >> 32);
                        ctx.V0 = ctx.LO;
                        if ((int)ctx.V0 < 0)
                        {
                            ctx.V0 = ctx.V0 + 7;
                        }
                        ctx.V0 = (uint)((int)ctx.V0 >> 3);
                        ctx.V1 = mem.ReadU16(ctx.A1 + 10);
                        ctx.A0 = mem.ReadU8(ctx.A1 + 18);
                        ctx.V1 = ctx.V1 + ctx.V0;
                        ctx.A0 = ctx.A0 - 16;
                        mem.WriteU16(ctx.A1 + 46, (ushort)(ctx.V1 & 0xFFFF));
                        mem.WriteU16(ctx.A1 + 34, (ushort)(ctx.V1 & 0xFFFF));
                        mem.WriteU8(ctx.A1 + 18, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 6, (byte)(ctx.A0 & 0xFF));
                    }
                    else
                    {
                        ctx.V0 = mem.ReadU16(ctx.S0 + 130);
                        ctx.V1 = mem.ReadU16(ctx.S0 + 134);
                        ctx.V0 = ctx.V0 + 8;
                        long scaleProduct = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                        ctx.LO = (uint)scaleProduct;
                        ctx.HI = (uint)(scaleProduct >> 32);
                        ctx.V0 = ctx.LO;
                        if ((int)ctx.V0 < 0)
                        {
                            ctx.V0 = ctx.V0 + 7;
                        }
                        ctx.V0 = (uint)((int)ctx.V0 >> 3);
                        ctx.V1 = mem.ReadU16(ctx.A1 + 34);
                        ctx.A0 = mem.ReadU8(ctx.A1 + 41);
                        ctx.V1 = ctx.V1 - ctx.V0;
                        ctx.A0 = ctx.A0 - 16;
                        mem.WriteU16(ctx.A1 + 22, (ushort)(ctx.V1 & 0xFFFF));
                        mem.WriteU16(ctx.A1 + 10, (ushort)(ctx.V1 & 0xFFFF));
                        mem.WriteU8(ctx.A1 + 41, (byte)(ctx.A0 & 0xFF));
                        mem.WriteU8(ctx.A1 + 29, (byte)(ctx.A0 & 0xFF));
                    }
                    ctx.A1 = mem.ReadU32(ctx.A1);
                    if (ctx.A1 == 0)
                    {
                        break;
                    }
                    ctx.A2 = ctx.A2 + 1;
                }
                ctx.A2 = ctx.A2 + 1;
            }
            ctx.V1 = mem.ReadU16(ctx.S0 + 134);
            ctx.V0 = 8;
            if (ctx.V1 != ctx.V0)
            {
                goto Epilogue2;
            }
AdvanceStep2:
            ctx.V0 = mem.ReadU16(ctx.S0 + 44);
            mem.WriteU16(ctx.S0 + 134, 0);
            ctx.V0 = ctx.V0 + 1;
StoreStep2:
            mem.WriteU16(ctx.S0 + 44, (ushort)(ctx.V0 & 0xFFFF));
            goto Epilogue2;
L_801C8778:
            ctx.V1 = mem.ReadU32(ctx.S0 + 100);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.At = 0x80080000;
            ctx.At += ctx.V0;
            // 28702 is 28652 + 50, so this writes 0 at offset 50 of prim 0.
            mem.WriteU16(ctx.At + 28702, 0);
            ctx.V0 = mem.ReadU16(ctx.S0 + 134);
            ctx.V0 = ctx.V0 + 1;
            mem.WriteU16(ctx.S0 + 134, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V1 = mem.ReadU16(ctx.S0 + 134);
            ctx.V0 = mem.ReadU16(ctx.S0 + 48);
            // The entity is destroyed on the first frame its counter exceeds offset 48. With the
            // default 0x60, that is frame 97.
            ctx.V0 = (uint)(ctx.V0 < ctx.V1 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801C87D0;
                DestroyEntity_lib(ctx, m);
            }
Epilogue2:
            ctx.RA = mem.ReadU32(ctx.SP + 72);
            ctx.S3 = mem.ReadU32(ctx.SP + 68);
            ctx.S2 = mem.ReadU32(ctx.SP + 64);
            ctx.S1 = mem.ReadU32(ctx.SP + 60);
            ctx.S0 = mem.ReadU32(ctx.SP + 56);
            ctx.SP += 80;
            return;
L_801C8F78:
            ctx.A0 = 0x80180000;
            ctx.A0 += 2156;
            ctx.RA = 0x801C8F88;
            InitializeEntity_lib(ctx, m);
            ctx.A0 = 2;
            ctx.V0 = 1;
            mem.WriteU16(ctx.S1 + 16, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 4;
            mem.WriteU16(ctx.S1 + 18, (ushort)(ctx.V0 & 0xFFFF));
            ctx.RA = 0x801C8FA0;
            SetStep_lib(ctx, m);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C95FC);
            return;
L_801C8FA8:
            ctx.A0 = 0x80180000;
            ctx.A0 += 10004;
            ctx.RA = 0x801C8FB8;
            UnkCollisionFunc3_lib(ctx, m);
            ctx.V0 = ctx.V0 & 1;
            if (ctx.V0 == 0)
            {
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C95FC);
                return;
            }
            func_801C923C(ctx, m);
            return;
L_801C8FCC:
            ctx.V0 = mem.ReadU16(ctx.S1 + 46);
            if (ctx.V0 != 0)
            {
                ctx.V1 = 0x80;
            }
            else
            {
                ctx.V1 = 0x80;
                ctx.V0 = mem.ReadU16(ctx.S1 + 46);
                mem.WriteU16(ctx.S1 + 128, (ushort)(ctx.V1 & 0xFFFF));
                ctx.V0 = ctx.V0 + 1;
                mem.WriteU16(ctx.S1 + 46, (ushort)(ctx.V0 & 0xFFFF));
            }
            ctx.A0 = 0x80180000;
            ctx.A0 += 10028;
            ctx.A1 = ctx.S1;
            ctx.RA = 0x801C8FFC;
            AnimateEntity_lib(ctx, m);
            ctx.A0 = 0x80180000;
            ctx.A0 += 10020;
            ctx.RA = 0x801C900C;
            UnkCollisionFunc2_lib(ctx, m);
            ctx.V0 = mem.ReadU16(ctx.S1 + 20);
            if (ctx.V0 != 0)
            {
                ctx.V0 = 0x6000;
            }
            else
            {
                ctx.V0 = 0x6000;
                ctx.V0 = 0xFFFFA000;
            }
            // Offset 20 picks the velocity at offset 8: +0x6000 when nonzero, -0x6000 when zero.
            mem.WriteU32(ctx.S1 + 8, ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S1 + 128);
            ctx.V0 = ctx.V0 - 1;
            mem.WriteU16(ctx.S1 + 128, (ushort)(ctx.V0 & 0xFFFF));
            // Only the low 16 bits are tested. After 128 frames the countdown reloads and the
            // facing at offset 20 flips.
            ctx.V0 = ctx.V0 << 16;
            if (ctx.V0 != 0)
            {
                ctx.V1 = 0x80;
            }
            else
            {
                ctx.V1 = 0x80;
                ctx.V0 = mem.ReadU16(ctx.S1 + 20);
                mem.WriteU16(ctx.S1 + 128, (ushort)(ctx.V1 & 0xFFFF));
                ctx.V0 = ctx.V0 ^ 1;
                mem.WriteU16(ctx.S1 + 20, (ushort)(ctx.V0 & 0xFFFF));
            }
            ctx.RA = 0x801C9058;
            Random_lib(ctx, m);
            // A spawn is tried only when the random value's low 6 bits are all zero, one value in
            // 64.
            ctx.V0 = ctx.V0 & 63;
            if (ctx.V0 == 0)
            {
                ctx.A0 = 0x80080000;
                ctx.A0 = ctx.A0 - 10152;
                // AllocEntity searches from 0x80080000-10152 to 6016 bytes beyond it. A zero
                // result skips the spawn.
                ctx.A1 = ctx.A0 + 6016;
                ctx.RA = 0x801C9074;
                AllocEntity_lib(ctx, m);
                ctx.S0 = ctx.V0;
                if (ctx.S0 == 0)
                {
                    ctx.A0 = 29;
                }
                else
                {
                    ctx.A0 = 29;
                    ctx.A1 = ctx.S1;
                    ctx.A2 = ctx.S0;
                    ctx.RA = 0x801C908C;
                    CreateEntityFromEntity_lib(ctx, m);
                    // The new entity is placed 16 along x toward the facing side, with 12 added to
                    // its y.
                    ctx.V0 = mem.ReadU16(ctx.S1 + 20);
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = mem.ReadU16(ctx.S0 + 2);
                        ctx.V0 = ctx.V0 + 16;
                    }
                    else
                    {
                        ctx.V0 = mem.ReadU16(ctx.S0 + 2);
                        ctx.V0 = ctx.V0 - 16;
                    }
                    mem.WriteU16(ctx.S0 + 2, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = mem.ReadU16(ctx.S0 + 6);
                    ctx.V0 = ctx.V0 + 12;
                    mem.WriteU16(ctx.S0 + 6, (ushort)(ctx.V0 & 0xFFFF));
                }
            }
            ctx.RA = 0x801C90D0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C29A4);
            ctx.V1 = 0x80070000;
            ctx.V1 = mem.ReadU16(ctx.V1 + 13292);
            ctx.S0 = ctx.V0 & 1;
            // The distance check runs only when bit 0 of the result from 0x801C29A4 equals the
            // halfword at 0x80070000+13292.
            if (ctx.V1 != ctx.S0)
            {
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C95FC);
                return;
            }
            ctx.RA = 0x801C90EC;
            GetDistanceToPlayerX_lib(ctx, m);
            // This is a signed compare. A distance below 128 sets the facing to S0^1 and moves to
            // step 3.
            ctx.V0 = (uint)((int)ctx.V0 < 128 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.S0 ^ 1;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C95FC);
                return;
            }
            ctx.V0 = ctx.S0 ^ 1;
            mem.WriteU16(ctx.S1 + 20, (ushort)(ctx.V0 & 0xFFFF));
            ctx.A0 = 3;
            ctx.RA = 0x801C9104;
            SetStep_lib(ctx, m);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C95FC);
            return;
L_801C910C:
            ctx.A0 = 0x80180000;
            ctx.A0 += 10172;
            ctx.A1 = ctx.S1;
            ctx.RA = 0x801C911C;
            AnimateEntity_lib(ctx, m);
            // When AnimateEntity returns 0, the facing is chosen again from bit 0 of the result
            // from 0x801C29A4.
            if (ctx.V0 == 0)
            {
                ctx.RA = 0x801C912C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, m, 0x801C29A4);
                ctx.V0 = ctx.V0 & 1;
                ctx.V0 = ctx.V0 ^ 1;
                mem.WriteU16(ctx.S1 + 20, (ushort)(ctx.V0 & 0xFFFF));
            }
            ctx.A0 = 0x80180000;
            ctx.A0 += 10020;
            ctx.RA = 0x801C9148;
            UnkCollisionFunc2_lib(ctx, m);
            ctx.V0 = mem.ReadU16(ctx.S1 + 20);
            if (ctx.V0 != 0)
            {
                ctx.V0 = 0xC000;
            }
            else
            {
                ctx.V0 = 0xC000;
                // 0xFFFF0000 | 0x4000 is -0xC000, the mirror of the 0xC000 used for the other
                // facing.
                ctx.V0 = 0xFFFF0000;
                ctx.V0 = ctx.V0 | 0x4000;
            }
            mem.WriteU32(ctx.S1 + 8, ctx.V0);
            ctx.RA = 0x801C9168;
            Random_lib(ctx, m);
            ctx.V0 = ctx.V0 & 63;
            SoTN_no1.EntityBigRedFireball_no1(ctx, m);
        }
    }
#endif
}
