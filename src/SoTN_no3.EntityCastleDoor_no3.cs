/*
 * Runs one frame of an entity as a small state machine, then draws it. The entity pointer comes in
 * A0 and is kept in S2. The halfword at entity+44 picks the state through a table of code
 * addresses. The states set up a chain of three 52-byte records, step the halfwords at +132 and
 * +128 up or down, and copy eight halfwords from fixed tables into a shared array. Unless setup
 * destroys the entity or the dispatcher takes over, the code then builds matrices from +132 and
 * the entity position and fills the three records through the geometry calls.
 */
namespace Recompiled;

public static partial class SoTN_no3 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityCastleDoor_no3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 208-byte frame. RA and S0–S6 are saved at its top, SP+136..159 holds local
        // colors and vectors, and SP+16..40 holds the extra call arguments.
        c.SP = c.SP - 208u;
        mem.WriteU32(c.SP + 204u, c.RA);
        mem.WriteU32(c.SP + 200u, c.S6);
        mem.WriteU32(c.SP + 196u, c.S5);
        mem.WriteU32(c.SP + 192u, c.S4);
        mem.WriteU32(c.SP + 188u, c.S3);
        mem.WriteU32(c.SP + 184u, c.S2);
        mem.WriteU32(c.SP + 180u, c.S1);
        mem.WriteU32(c.SP + 176u, c.S0);
        c.S2 = c.A0;
        // Copies eight possibly unaligned bytes from this table to SP+152 with left/right word
        // pairs; that block later feeds the first RotMatrix call. The state jump table starts 8
        // bytes further on.
        c.A1 = 2149253120u;
        c.A1 = c.A1 + 29664u;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.SP + 155u, c.V0);
        mem.WriteWordRight(c.SP + 152u, c.V0);
        mem.WriteWordLeft(c.SP + 159u, c.V1);
        mem.WriteWordRight(c.SP + 156u, c.V1);
        c.V1 = mem.ReadU16(c.S2 + 44u);
        // States 6 and above skip every update and only draw.
        c.V0 = c.V1 < 6u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_800F0638;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 29672u);
        uint jt0 = c.V0;
        // Only six table targets are handled here; any other address is run through the
        // dispatcher, and the method returns right after.
        if (jt0 == 2149287392u) goto L_800F0490;
        if (jt0 == 2149287668u) goto L_800F04F0;
        if (jt0 == 2149287772u) goto L_800F052C;
        if (jt0 == 2149287828u) goto L_800F05D4;
        if (jt0 == 2149287876u) goto L_800F05E8;
        if (jt0 == 2149288008u) goto L_800F065C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
L_800F0490:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2780u;
        c.RA = 2149287408u;
        InitializeEntity_no3(c, m);
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149287432u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
            goto L_800F04CC;
        }
        c.V0 = c.A1 << 1;
        c.A0 = c.S2;
        c.RA = 2149287460u;
        DestroyEntity_no3(c, m);
        goto L_800F069C;
L_800F04CC:
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4376u;
        c.S1 = 0u;
        c.T3 = 15u;
        c.T2 = 65u;
        c.T1 = 106u;
        c.T0 = 2u;
        c.A3 = 1u;
        c.A2 = 129u;
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S2 + 100u, c.A1);
        mem.WriteU32(c.S2 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52u, c.V0);
        // Walks three records through the link word at offset 0. Each gets the same four halfword
        // constants and two bytes from the table at A0, which advances two bytes per record.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        mem.WriteU16(c.S0 + 26u, (ushort)c.T3);
        mem.WriteU16(c.S0 + 14u, (ushort)c.T2);
        mem.WriteU16(c.S0 + 38u, (ushort)c.T1);
        mem.WriteU16(c.S0 + 50u, (ushort)c.T0);
        c.V0 = mem.ReadU8(c.A0 + 0);
        c.A0 = c.A0 + 1u;
        c.S1 = c.S1 + 1u;
        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 + 0);
        mem.WriteU8(c.S0 + 25u, (byte)c.A3);
        mem.WriteU8(c.S0 + 13u, (byte)c.A3);
        mem.WriteU8(c.S0 + 49u, (byte)c.A2);
        mem.WriteU8(c.S0 + 37u, (byte)c.A2);
        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = c.S1 < 3u ? 1u : 0u;
        c.S0 = mem.ReadU32(c.S0 + 0u);
        if (c.V0 == 0u) goto L_800F0528;
        c.A0 = c.A0 + 1u;
        }
L_800F0528:
        c.A0 = c.A0 + 1u;
        // Only when this global byte is nonzero does setup clear +132 and move to state 5;
        // otherwise +44 stays unchanged and the entity just draws.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU8(c.V0 - 16864u);
        if (c.V0 != 0u) goto L_800F0560;
        c.V0 = 5u;
        goto L_800F0638;
L_800F0560:
        c.V0 = 5u;
        mem.WriteU16(c.S2 + 132u, (ushort)0u);
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto L_800F0638;
L_800F04F0:
        c.A1 = 1093u;
        c.S1 = 0u;
        c.A2 = 2149056512u;
        c.A2 = c.A2 + 4384u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A1 << 1;
        c.A1 = c.A1 + 32u;
        c.A0 = mem.ReadU16(c.A2 + 0);
        c.A2 = c.A2 + 2u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12420u);
        c.S1 = c.S1 + 1u;
        c.V1 = c.V1 + c.V0;
        c.V0 = c.S1 < 8u ? 1u : 0u;
        if (c.V0 == 0u) goto L_800F061C;
        mem.WriteU16(c.V1 + 0u, (ushort)c.A0);
        }
L_800F061C:
        mem.WriteU16(c.V1 + 0u, (ushort)c.A0);
        // Sets +132 to -896, +128 to 32 and the state to 4, and sets to 1 the global byte that
        // setup tests.
        c.V0 = 4294966400u;
        mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = 32u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.V0 = 4u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 1u;
        c.At = 2147745792u;
        mem.WriteU8(c.At - 16864u, (byte)c.V0);
        goto L_800F0638;
L_800F052C:
        c.V0 = mem.ReadU16(c.S2 + 132u);
        c.V0 = c.V0 - 8u;
        mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < -896 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 4294966400u;
            goto L_800F0638;
        }
        c.V0 = 4294966400u;
        mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V1 = 128u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V1);
        goto L_800F05DC;
L_800F05D4:
        c.V0 = mem.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto L_800F0638;
        c.V0 = mem.ReadU16(c.S2 + 44u);
L_800F05DC:
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto L_800F0638;
L_800F05E8:
        c.V0 = mem.ReadU16(c.S2 + 132u);
        c.V0 = c.V0 + 16u;
        mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 <= 0) goto L_800F0638;
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.A0 = 1597u;
        mem.WriteU16(c.S2 + 132u, (ushort)0u);
        c.V0 = c.V0 + 2u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.S1 = 0u;
        c.RA = 2149287944u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A1 = 1093u;
        c.A2 = 2149056512u;
        c.A2 = c.A2 + 4400u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A1 << 1;
        c.A1 = c.A1 + 32u;
        c.A0 = mem.ReadU16(c.A2 + 0);
        c.A2 = c.A2 + 2u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12420u);
        c.S1 = c.S1 + 1u;
        c.V1 = c.V1 + c.V0;
        c.V0 = c.S1 < 8u ? 1u : 0u;
        if (c.V0 == 0u) goto L_800F0634;
        mem.WriteU16(c.V1 + 0u, (ushort)c.A0);
        }
L_800F0634:
        mem.WriteU16(c.V1 + 0u, (ushort)c.A0);
        goto L_800F0638;
L_800F065C:
        c.A1 = 1093u;
        c.S1 = 0u;
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.A2 = 2149056512u;
        c.A2 = c.A2 + 4400u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A1 << 1;
        c.A1 = c.A1 + 32u;
        c.A0 = mem.ReadU16(c.A2 + 0);
        c.A2 = c.A2 + 2u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 + 12420u);
        c.S1 = c.S1 + 1u;
        c.V1 = c.V1 + c.V0;
        c.V0 = c.S1 < 8u ? 1u : 0u;
        if (c.V0 == 0u) goto L_800F0698;
        mem.WriteU16(c.V1 + 0u, (ushort)c.A0);
        }
L_800F0698:
        mem.WriteU16(c.V1 + 0u, (ushort)c.A0);
L_800F0638:
        c.A0 = 768u;
        c.RA = 2149288088u;
        SoTN_main.SetGeomScreen(c, m);
        // S6 walks 16-byte groups of four words (S4 points at each group's last word) and S5 walks
        // words, one per record.
        c.S6 = 2149056512u;
        c.S6 = c.S6 + 4260u;
        c.S5 = 2149056512u;
        c.S5 = c.S5 + 4364u;
        c.S1 = 0u;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.S2 + 2u);
        c.A1 = (uint)(int)(short)mem.ReadU16(c.S2 + 6u);
        c.S4 = c.S6 + 12u;
        c.RA = 2149288124u;
        SoTN_main.SetGeomOffset(c, m);
        // SP+48 holds the vector (0, +132, 0). The matrix at SP+72 is built from the block at
        // SP+152, rotated about Y by +132, given translation (0, 0, 820), then set as the current
        // rotation and translation.
        c.A0 = c.SP + 152u;
        c.S0 = c.SP + 72u;
        mem.WriteU16(c.SP + 48u, (ushort)0u);
        c.V0 = mem.ReadU16(c.S2 + 132u);
        c.A1 = c.S0;
        mem.WriteU16(c.SP + 52u, (ushort)0u);
        mem.WriteU16(c.SP + 50u, (ushort)c.V0);
        c.RA = 2149288156u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 50u);
        c.A1 = c.S0;
        c.RA = 2149288168u;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = c.S0;
        c.A1 = c.SP + 56u;
        c.V0 = 820u;
        mem.WriteU32(c.SP + 56u, 0u);
        mem.WriteU32(c.SP + 60u, 0u);
        mem.WriteU32(c.SP + 64u, c.V0);
        c.RA = 2149288196u;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149288204u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149288212u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 128u;
        c.A1 = 128u;
        c.A2 = 128u;
        c.RA = 2149288228u;
        SoTN_main.SetBackColor(c, m);
        // Color inputs are (128,128,128) at SP+136 and (64,64,64) at SP+144, each with 4 in the
        // fourth byte. The light matrix comes from the (0, +132, 0) vector, and the color matrix
        // from the table at base+4308.
        c.A0 = c.SP + 48u;
        c.S0 = c.SP + 104u;
        c.A1 = c.S0;
        c.V0 = 128u;
        c.V1 = 4u;
        mem.WriteU8(c.SP + 136u, (byte)c.V0);
        mem.WriteU8(c.SP + 137u, (byte)c.V0);
        mem.WriteU8(c.SP + 138u, (byte)c.V0);
        c.V0 = 64u;
        mem.WriteU8(c.SP + 139u, (byte)c.V1);
        mem.WriteU8(c.SP + 144u, (byte)c.V0);
        mem.WriteU8(c.SP + 145u, (byte)c.V0);
        mem.WriteU8(c.SP + 146u, (byte)c.V0);
        mem.WriteU8(c.SP + 147u, (byte)c.V1);
        c.RA = 2149288288u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4308u;
        c.RA = 2149288304u;
        SoTN_main.SetColorMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149288312u;
        SoTN_main.SetLightMatrix(c, m);
        // For each record linked from +124, the group's four words go in A0–A3, and slots +8, +20,
        // +32, +44 plus SP+160..168 go on the stack. S3 keeps the RotAverageNclip4 result. S2 is
        // reused from here on, so the entity pointer is gone.
        c.S0 = mem.ReadU32(c.S2 + 124u);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = c.S0 + 8u;
        mem.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.S0 + 20u;
        mem.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.S0 + 32u;
        mem.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.S0 + 44u;
        mem.WriteU32(c.SP + 28u, c.V0);
        c.V0 = c.SP + 160u;
        mem.WriteU32(c.SP + 32u, c.V0);
        c.V0 = c.SP + 164u;
        mem.WriteU32(c.SP + 36u, c.V0);
        c.V0 = c.SP + 168u;
        mem.WriteU32(c.SP + 40u, c.V0);
        c.A0 = mem.ReadU32(c.S6 + 0);
        c.A1 = mem.ReadU32(c.S4 - 8u);
        c.A2 = mem.ReadU32(c.S4 - 4u);
        c.A3 = mem.ReadU32(c.S4 + 0);
        c.S2 = c.S0 + 4u;
        c.RA = 2149288400u;
        SoTN_main.RotAverageNclip4(c, m);
        c.A1 = c.SP + 136u;
        c.A2 = c.S2;
        c.A0 = mem.ReadU32(c.S5 + 0);
        c.S3 = c.V0;
        c.RA = 2149288420u;
        SoTN_main.NormalColorCol(c, m);
        // The color written to +4 is copied to +16, +28 and +40. For the second and third records,
        // +4 is then redone from the darker SP+144 input and copied to +28.
        c.V0 = mem.ReadU32(c.S0 + 4u);
        c.V1 = mem.ReadU32(c.S0 + 4u);
        c.A0 = mem.ReadU32(c.S0 + 4u);
        mem.WriteU32(c.S0 + 16u, c.V0);
        mem.WriteU32(c.S0 + 28u, c.V1);
        if (c.S1 == 0u) {
            mem.WriteU32(c.S0 + 40u, c.A0);
        } else {
            mem.WriteU32(c.S0 + 40u, c.A0);
            c.A1 = c.SP + 144u;
            c.A0 = mem.ReadU32(c.S5 + 0);
            c.A2 = c.S2;
            c.RA = 2149288464u;
            SoTN_main.NormalColorCol(c, m);
            c.V0 = mem.ReadU32(c.S0 + 4u);
            mem.WriteU32(c.S0 + 28u, c.V0);
        }
        // A positive S3 stores 6 at +50, and zero or negative stores 8, replacing the 2 written in
        // setup.
        if ((int)c.S3 > 0) {
            c.V0 = 6u;
        } else {
            c.V0 = 6u;
            c.V0 = 8u;
        }
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0 + 0u);
        c.S4 = c.S4 + 16u;
        c.S6 = c.S6 + 16u;
        c.S1 = c.S1 + 1u;
        c.V0 = c.S1 < 3u ? 1u : 0u;
        if (c.V0 == 0u) goto L_800F0690;
        c.S5 = c.S5 + 4u;
        }
L_800F0690:
        c.S5 = c.S5 + 4u;
L_800F069C:
        c.RA = mem.ReadU32(c.SP + 204u);
        c.S6 = mem.ReadU32(c.SP + 200u);
        c.S5 = mem.ReadU32(c.SP + 196u);
        c.S4 = mem.ReadU32(c.SP + 192u);
        c.S3 = mem.ReadU32(c.SP + 188u);
        c.S2 = mem.ReadU32(c.SP + 184u);
        c.S1 = mem.ReadU32(c.SP + 180u);
        c.S0 = mem.ReadU32(c.SP + 176u);
        c.SP = c.SP + 208u;
        return;
    }
}
