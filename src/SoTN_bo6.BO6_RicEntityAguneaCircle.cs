/*
 * Runs one update of a per-entity state machine whose step number is the 16-bit value at offset 44
 * of the entity passed in A0, which is kept in S3 throughout. Step 0 reserves an element index
 * (stored at offset 100), initializes the entity and lays out four linked nodes starting at
 * element base + 52 * index as a jagged chain of points ending at the entity. Steps 1 to 5 reveal
 * those nodes one per call, set up and grow a square, call out eight times using a filled index
 * table, wait, then fade. Step 6, or a failed reservation, raises a global flag and destroys the
 * entity. Offset 124 is the shared per-step counter, and 126, 128 and 130 drive the square drawn
 * by the common tail.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;

public static partial class SoTN_bo6 {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO6_RicEntityAguneaCircle(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 72-byte frame that saves RA, FP and S0 to S7; they are restored in the same
        // slots at the end label, which every path reaches, including the destroy paths that skip
        // the tail.
        c.SP = c.SP - 72;
        a.WriteU32(c.SP + 44, c.S3); // S3, [$sp + 44]
        c.S3 = c.A0;
        a.WriteU32(c.SP + 68, c.RA); // RA, [$sp + 68]
        a.WriteU32(c.SP + 64, c.FP); // FP, [$sp + 64]
        a.WriteU32(c.SP + 60, c.S7); // S7, [$sp + 60]
        a.WriteU32(c.SP + 56, c.S6); // S6, [$sp + 56]
        a.WriteU32(c.SP + 52, c.S5); // S5, [$sp + 52]
        a.WriteU32(c.SP + 48, c.S4); // S4, [$sp + 48]
        a.WriteU32(c.SP + 40, c.S2); // S2, [$sp + 40]
        a.WriteU32(c.SP + 36, c.S1); // S1, [$sp + 36]
        a.WriteU32(c.SP + 32, c.S0); // S0, [$sp + 32]
        c.V1 = a.ReadU16(c.S3 + 44);
        // Steps 7 and above skip the jump table and go straight to the common tail, so only steps
        // 0 to 6 index the seven table entries.
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_8003C70C;
        }
        else {
            c.V0 = c.V1 << 2;
        }
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 28648);
        // Each known table entry maps to one step's label; any other value is handed to the
        // dispatcher, and the function returns at once without restoring the saved registers.
        switch (c.V0) {
            case 2149362812: goto L_8003C0BC;
            case 2149363380: goto L_8003C304;
            case 2149363516: goto L_8003C37C;
            case 2149363892: goto L_8003C434;
            case 2149363996: goto L_8003C46C;
            case 2149364044: goto L_8003C4BC;
            case 2149364100: goto L_8003C574;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        L_8003C0BC:
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 4;
        c.RA = 2149362836;
        // Calls through a function pointer read from a fixed address, with A0 = 4 and A1 = 4. The
        // low 16 bits of the result are sign-extended, and -1 (0xFFFF) is treated as failure.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        if (c.V0 != c.V1) {
            // The result is stored at offset 100 in both branches, so offset 100 holds -1 on the
            // failure path before the entity is destroyed.
            a.WriteU32(c.S3 + 100, c.V0);
        }
        else {
            a.WriteU32(c.S3 + 100, c.V0);
            c.A0 = c.S3;
            c.RA = 2149362864;
            DestroyEntity_bo6(c, m);
            c.V0 = 1;
            c.At = 2149384192;
            a.WriteU16(c.At + 5734, (ushort)c.V0);
            goto BO6_RicEntityAguneaCircle_end;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1216;
        c.RA = 2149362900;
        InitializeEntity_bo6(c, m);
        c.V1 = a.ReadU32(c.S3 + 100);
        c.A0 = a.ReadU16(c.S3 + 6);
        c.V0 = 26;
        a.WriteU16(c.S3 + 176, (ushort)c.V0);
        // 3v, then 12v, then 13v, then 52v: the stored index times 52 gives the first node's
        // offset from the element base, e.g. index 2 gives +104. The steps and the tail repeat
        // this same calculation.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        // The entity's Y at offset 6 is lowered by 32 and written back, so the tail and the last
        // chain point use the raised position.
        c.A0 = c.A0 - 32;
        c.V0 = c.A0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = a.ReadU32(c.S3 + 52);
        c.V1 = 276824064;
        a.WriteU16(c.S3 + 6, (ushort)c.A0);
        c.V0 = c.V0 | c.V1;
        // Adding 3 to a negative value before the arithmetic shift makes FP = (Y-32)/4 truncate
        // toward zero, e.g. -6 gives -1 rather than -2. FP is the radius used with rcos and rsin
        // below.
        if ((int)c.A1 >= 0) {
            a.WriteU32(c.S3 + 52, c.V0);
        }
        else {
            a.WriteU32(c.S3 + 52, c.V0);
            c.A1 = c.A1 + 3;
        }
        c.FP = (uint)((int)c.A1 >> 2);
        // S4 and S5 are the previous point's X and Y. The chain starts at the entity's X with Y =
        // 0, and each node connects the previous point (offsets 8/32 and 10/34) to the new one
        // (offsets 20/44 and 22/46).
        c.S4 = a.ReadU16(c.S3 + 2);
        c.S5 = 0;
        c.S2 = 0;
        c.S7 = 208;
        c.S6 = 224;
        c.V0 = 26;
        while (true) {
            Poll(c, m);
            a.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 404;
            a.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = c.S4 - 8;
            a.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.V0 = c.S4 + 8;
            a.WriteU16(c.S1 + 32, (ushort)c.V0);
            c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
            a.WriteU16(c.S1 + 34, (ushort)c.S5);
            long long_result;
            // Nodes 0 to 2 step to a random point, but node 3 (S2 = 3) ends exactly at the
            // entity's X and lowered Y, with a narrower ±4 spread in place of ±8.
            if (c.V0 == 0) {
                a.WriteU16(c.S1 + 10, (ushort)c.S5);
                c.S4 = a.ReadU16(c.S3 + 2);
                c.S5 = a.ReadU16(c.S3 + 6);
                c.V0 = c.S4 - 4;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = c.S4 + 4;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            else {
                a.WriteU16(c.S1 + 10, (ushort)c.S5);
                c.RA = 2149363068;
                SoTN_main.rand(c, m);
                if ((int)c.V0 >= 0) {
                    c.S0 = c.V0;
                }
                else {
                    c.S0 = c.V0;
                    c.S0 = c.V0 + 255;
                }
                // This is the signed remainder of rand() by 256 plus 896, so for example rand() =
                // 1000 gives 232 and an angle of 1128; the result is then sign-extended to 16
                // bits.
                c.S0 = (uint)((int)c.S0 >> 8);
                c.S0 = c.S0 << 8;
                c.S0 = c.V0 - c.S0;
                c.S0 = c.S0 + 896;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149363112;
                SoTN_main.rcos(c, m);
                // The cosine and sine are scaled by FP and shifted right by 12, so the new X is
                // the old X plus rcos*FP>>12 and Y grows by rsin*FP>>12.
                long_result = (long)(int)c.V0 * (long)(int)c.FP;
                c.LO = (uint)long_result;
                c.HI = (uint)(long_result >> 32);
                c.A0 = c.S0;
                c.S0 = c.LO;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.S0 = c.S4 + c.S0;
                c.RA = 2149363136;
                SoTN_main.rsin(c, m);
                long_result = (long)(int)c.V0 * (long)(int)c.FP;
                c.LO = (uint)long_result;
                c.HI = (uint)(long_result >> 32);
                c.S4 = c.S0;
                c.V0 = c.S0 - 8;
                c.S0 = c.S0 + 8;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                a.WriteU16(c.S1 + 44, (ushort)c.S0);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S5 = c.S5 + c.V0;
            }
            a.WriteU16(c.S1 + 46, (ushort)c.S5);
            a.WriteU16(c.S1 + 22, (ushort)c.S5);
            c.RA = 2149363212;
            SoTN_main.rand(c, m);
            c.V1 = 715784192;
            c.V1 = c.V1 | 43691;
            // The high word of rand() * 0x2AAAAAAB, minus the sign bit, is rand()/6. Taking V0 -
            // 6q then gives the remainder by 6. For rand() = 20, q = 3 and the remainder 2 becomes
            // 32, so bytes 36/12 get 176 (-80) and 48/24 get 192 (-64).
            long_result = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)long_result;
            c.HI = (uint)(long_result >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 4;
            c.V1 = c.V0 - 112;
            c.V0 = c.V0 - 96;
            a.WriteU8(c.S1 + 36, (byte)c.V1);
            a.WriteU8(c.S1 + 12, (byte)c.V1);
            a.WriteU8(c.S1 + 48, (byte)c.V0);
            a.WriteU8(c.S1 + 24, (byte)c.V0);
            c.RA = 2149363284;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1;
            // A random bit decides which end of the node gets 208 and which gets 224 in bytes
            // 13/25 and 37/49.
            if (c.V0 != 0) {
                a.WriteU8(c.S1 + 25, (byte)c.S7);
                a.WriteU8(c.S1 + 13, (byte)c.S7);
                a.WriteU8(c.S1 + 49, (byte)c.S6);
                a.WriteU8(c.S1 + 37, (byte)c.S6);
            }
            else {
                a.WriteU8(c.S1 + 25, (byte)c.S6);
                a.WriteU8(c.S1 + 13, (byte)c.S6);
                a.WriteU8(c.S1 + 49, (byte)c.S7);
                a.WriteU8(c.S1 + 37, (byte)c.S7);
            }
            c.S2 = c.S2 + 1;
            c.V0 = 194;
            a.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 10;
            a.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            // The first word of each node links to the next one, so the loop visits four chained
            // nodes; S2 reaching 4 ends it after the fourth link is read.
            c.S1 = a.ReadU32(c.S1);
            if (c.V0 == 0) break;
            c.V0 = 26;
        }
        c.V0 = 26;
        c.V0 = 1;
        a.WriteU16(c.S3 + 44, (ushort)c.V0);
        goto L_8003C70C;
        L_8003C304:
        c.S2 = 0;
        c.V0 = a.ReadU32(c.S3 + 100);
        // The counter at offset 124 picks which node to reveal; the loop follows that many links
        // from the first node, and a counter of 0 uses the first node itself.
        c.A0 = (uint)(short)a.ReadU16(c.S3 + 124);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        if ((int)c.A0 <= 0) {
            c.S1 = c.V1 + c.V0;
            goto SKIP_c;
        }
        c.S1 = c.V1 + c.V0;
        c.V1 = c.A0;
        NON_MATCHING_c:
        Poll(c, m);
        c.S1 = a.ReadU32(c.S1);
        c.S2 = c.S2 + 1;
        c.V0 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto NON_MATCHING_c;
        SKIP_c:
        c.V0 = a.ReadU16(c.S1 + 50);
        // Clears bit 8 of the node's offset-50 flags, one node per call; after four calls the
        // counter is reset and the step advances through the shared increment label.
        c.V0 = c.V0 & 65527;
        a.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S3 + 124);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
        if (c.V0 != 0) {
            goto L_8003C70C;
        }
        c.V0 = a.ReadU16(c.S3 + 44);
        a.WriteU16(c.S3 + 124, (ushort)0);
        goto L_8003C6E0;
        L_8003C37C:
        c.S2 = 0;
        c.V0 = a.ReadU32(c.S3 + 100);
        c.A0 = (uint)(short)a.ReadU16(c.S3 + 124);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        if ((int)c.A0 <= 0) {
            c.S1 = c.V1 + c.V0;
            goto SKIP_d;
        }
        c.S1 = c.V1 + c.V0;
        c.V1 = c.A0;
        NON_MATCHING_d:
        Poll(c, m);
        c.S1 = a.ReadU32(c.S1);
        c.S2 = c.S2 + 1;
        c.V0 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto NON_MATCHING_d;
        SKIP_d:
        c.V0 = (uint)(short)a.ReadU16(c.S3 + 124);
        // Only the first call of step 2 (counter 0) restyles the first node with fixed values and
        // starts the square: visible (126 = 1), half-size 2 (128), level 100 (130). Later calls
        // grow the half-size by 2 and set bit 8 on the walked node.
        if (c.V0 != 0) {
            c.V0 = 55;
        }
        else {
            c.V0 = 55;
            a.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = 26;
            a.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 415;
            a.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 63;
            a.WriteU8(c.S1 + 48, (byte)c.V0);
            a.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 192;
            c.V1 = 255;
            a.WriteU8(c.S1 + 25, (byte)c.V0);
            a.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 127;
            a.WriteU8(c.S1 + 41, (byte)c.V0);
            a.WriteU8(c.S1 + 40, (byte)c.V0);
            a.WriteU8(c.S1 + 29, (byte)c.V0);
            a.WriteU8(c.S1 + 28, (byte)c.V0);
            a.WriteU8(c.S1 + 17, (byte)c.V0);
            a.WriteU8(c.S1 + 16, (byte)c.V0);
            a.WriteU8(c.S1 + 5, (byte)c.V0);
            a.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = 1;
            a.WriteU8(c.S1 + 36, (byte)0);
            a.WriteU8(c.S1 + 12, (byte)0);
            a.WriteU8(c.S1 + 49, (byte)c.V1);
            a.WriteU8(c.S1 + 37, (byte)c.V1);
            a.WriteU8(c.S1 + 42, (byte)c.V1);
            a.WriteU8(c.S1 + 30, (byte)c.V1);
            a.WriteU8(c.S1 + 18, (byte)c.V1);
            a.WriteU8(c.S1 + 6, (byte)c.V1);
            a.WriteU16(c.S3 + 126, (ushort)c.V0);
            c.V0 = 2;
            a.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = 100;
            a.WriteU16(c.S3 + 130, (ushort)c.V0);
            goto L_8003C6FC;
        }
        c.V0 = a.ReadU16(c.S3 + 128);
        c.V0 = c.V0 + 2;
        a.WriteU16(c.S3 + 128, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 50);
        c.V0 = c.V0 | 8;
        a.WriteU16(c.S1 + 50, (ushort)c.V0);
        L_8003C6FC:
        c.V0 = a.ReadU16(c.S3 + 124);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
        if (c.V0 != 0) {
            // S2 is set to 7 on both branches because the fill loop below counts down from it.
            c.S2 = 7;
            goto L_8003C70C;
        }
        c.S2 = 7;
        c.V0 = 2149384192;
        c.V0 = c.V0 + 4364;
        // Writes 7 down to 0 into eight consecutive words ending at offset 4364, so the word at
        // offset 4336 + 4k holds k. That table is then passed with a count of 8 to
        // BO6_AguneaShuffleParams.
        while (true) {
            Poll(c, m);
            a.WriteU32(c.V0, c.S2);
            c.S2 = c.S2 - 1;
            if ((int)c.S2 < 0) break;
            c.V0 = c.V0 - 4;
        }
        c.V0 = c.V0 - 4;
        c.A1 = 2149384192;
        c.A1 = c.A1 + 4336;
        c.A0 = 8;
        c.RA = 2149363856;
        BO6_AguneaShuffleParams(c, m);
        a.WriteU16(c.S3 + 124, (ushort)0);
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14372);
        c.A0 = 1637;
        c.RA = 2149363880;
        // Calls another function pointer read from a fixed address with A0 = 1637, then the step
        // advances.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        goto L_8003C708;
        L_8003C434:
        c.V0 = (uint)(short)a.ReadU16(c.S3 + 124);
        c.A0 = c.S3;
        c.V0 = c.V0 << 2;
        c.At = 2149384192;
        c.At = c.At + c.V0;
        c.A1 = a.ReadU32(c.At + 4336);
        c.A2 = 0;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 | 68;
        c.RA = 2149363932;
        Dispatcher.Call(c, m, 2149301696);
        c.V0 = a.ReadU16(c.S3 + 124);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 128;
            goto L_8003C70C;
        }
        c.V0 = 128;
        c.V1 = a.ReadU16(c.S3 + 44);
        // After the eighth call, bytes 70 and 71 are set to 128, and the counter is cleared for
        // the next step.
        a.WriteU8(c.S3 + 70, (byte)c.V0);
        a.WriteU8(c.S3 + 71, (byte)c.V0);
        a.WriteU16(c.S3 + 124, (ushort)0);
        c.V1 = c.V1 + 1;
        a.WriteU16(c.S3 + 44, (ushort)c.V1);
        goto L_8003C70C;
        L_8003C46C:
        c.V0 = a.ReadU16(c.S3 + 124);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S3 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
        if (c.V0 != 0) {
            goto L_8003C70C;
        }
        c.V0 = a.ReadU16(c.S3 + 44);
        c.V0 = c.V0 + 1;
        goto L_8003C708;
        L_8003C4BC:
        c.V0 = a.ReadU16(c.S3 + 128);
        c.V1 = a.ReadU16(c.S3 + 130);
        c.V0 = c.V0 + 2;
        c.V1 = c.V1 - 10;
        a.WriteU16(c.S3 + 130, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if ((int)c.V1 > 0) {
            a.WriteU16(c.S3 + 128, (ushort)c.V0);
            goto L_8003C70C;
        }
        a.WriteU16(c.S3 + 128, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S3 + 44);
        a.WriteU8(c.S3 + 70, (byte)0);
        a.WriteU8(c.S3 + 71, (byte)0);
        L_8003C6E0:
        c.V0 = c.V0 + 1;
        L_8003C708:
        a.WriteU16(c.S3 + 44, (ushort)c.V0);
        goto L_8003C70C;
        L_8003C574:
        c.V0 = 1;
        c.At = 2149384192;
        a.WriteU16(c.At + 5734, (ushort)c.V0);
        c.A0 = c.S3;
        c.RA = 2149364120;
        DestroyEntity_bo6(c, m);
        goto BO6_RicEntityAguneaCircle_end;
        L_8003C70C:
        c.V0 = (uint)(short)a.ReadU16(c.S3 + 126);
        if (c.V0 != 0) {
            c.A1 = 2148007936;
            c.A1 = c.A1 + 28652;
            c.V1 = a.ReadU32(c.S3 + 100);
            c.A0 = a.ReadU16(c.S3 + 128);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S3 + 2);
            c.S1 = c.V0 + c.A1;
            c.V1 = c.V1 - c.A0;
            a.WriteU16(c.S1 + 32, (ushort)c.V1);
            a.WriteU16(c.S1 + 8, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S3 + 2);
            c.V1 = a.ReadU16(c.S3 + 128);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
            a.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S3 + 6);
            c.V1 = a.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
            a.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S3 + 6);
            c.V1 = a.ReadU16(c.S3 + 128);
            // 0x51EB851F with a shift of 5 on the high word divides by 100, so the node's eight
            // bytes get level*127/100 and its four bytes get level*255/100. A level of 100 gives
            // 127 and 255; a level of 50 gives 63 and 127.
            c.A0 = 1374355456;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 46, (ushort)c.V0);
            a.WriteU16(c.S1 + 34, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 130);
            c.A0 = c.A0 | 34079;
            c.V1 = c.V0 << 7;
            c.V1 = c.V1 - c.V0;
            long long_result;
            long_result = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)long_result;
            c.HI = (uint)(long_result >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.V1;
            a.WriteU8(c.S1 + 41, (byte)c.V0);
            a.WriteU8(c.S1 + 40, (byte)c.V0);
            a.WriteU8(c.S1 + 29, (byte)c.V0);
            a.WriteU8(c.S1 + 28, (byte)c.V0);
            a.WriteU8(c.S1 + 17, (byte)c.V0);
            a.WriteU8(c.S1 + 16, (byte)c.V0);
            a.WriteU8(c.S1 + 5, (byte)c.V0);
            a.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 130);
            c.V1 = c.V0 << 8;
            c.V1 = c.V1 - c.V0;
            long_result = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)long_result;
            c.HI = (uint)(long_result >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 - c.V1;
            a.WriteU8(c.S1 + 42, (byte)c.V0);
            a.WriteU8(c.S1 + 30, (byte)c.V0);
            a.WriteU8(c.S1 + 18, (byte)c.V0);
            a.WriteU8(c.S1 + 6, (byte)c.V0);
        }
        BO6_RicEntityAguneaCircle_end:
        c.RA = a.ReadU32(c.SP + 68);
        c.FP = a.ReadU32(c.SP + 64);
        c.S7 = a.ReadU32(c.SP + 60);
        c.S6 = a.ReadU32(c.SP + 56);
        c.S5 = a.ReadU32(c.SP + 52);
        c.S4 = a.ReadU32(c.SP + 48);
        c.S3 = a.ReadU32(c.SP + 44);
        c.S2 = a.ReadU32(c.SP + 40);
        c.S1 = a.ReadU32(c.SP + 36);
        c.S0 = a.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
    }
};
