namespace BraviTra.Plot.BusinessLogic.Parsing.Enums
{
    /// <summary>
    /// All Identifier keywords and constants of a LDF file.
    /// </summary>
    enum IdentifierType
    {
        /// <summary>
        /// The keyword is a definee for a LDF object.
        /// </summary>
        DefineId,

        /// <summary>
        /// The keyword is an ending definee for a LDF object.
        /// </summary>
        EnddefId,

        /// <summary>
        /// The keyword is the name OR the id for the LDF object.
        /// </summary>
        NameId,

        /// <summary>
        /// The keyword is a name for the dimension.
        /// </summary>
        DimensionId,

        /// <summary>
        /// The keyword is a name for the pen width to be applied.
        /// </summary>
        PenwidthId,

        /// <summary>
        /// The keyword is a name OR the ID for the symbol source.
        /// </summary>
        SymcodeId,

        /// <summary>
        /// The keyword is a name OR the ID font style.
        /// </summary>
        FontcodeId,

        /// <summary>
        /// The keyword is a name for the font size.
        /// </summary>
        FontsizeId,

        /// <summary>
        /// The keyword is a Plot window ID.
        /// </summary>
        WinidId,

        /// <summary>
        /// The keyword is a name for the file position.
        /// </summary>
        PositionId,

        /// <summary>
        /// The keyword is a name for the file end position.
        /// </summary>
        EndposId,

        /// <summary>
        /// The keyword is a name for the world position.
        /// </summary>
        WorldposId,

        /// <summary>
        /// The keyword is a name for the angle of rotation.
        /// </summary>
        AngleId,

        /// <summary>
        /// The keyword is a name for the map scale.
        /// </summary>
        ScaleId,

        /// <summary>
        /// The keyword is a name for the line segment matching.
        /// </summary>
        FeaturesId,

        /// <summary>
        /// The keyword is a name or an ID for the Plot window mode to be applied.
        /// </summary>
        WinmodeId,

        /// <summary>
        /// The keyword is the name for distance of the grid ruler.
        /// </summary>
        DistanceId,

        /// <summary>
        /// The keyword is a name for the width of the grid ruler.
        /// </summary>
        LabelwidthId,

        /// <summary>
        /// The keyword is a name OR the ID for the grid-ruler alignment.
        /// </summary>
        LabelalignId,

        /// <summary>
        /// The keyword is a name for a text alignment
        /// </summary>
        TextalignId,

        /// <summary>
        /// The keyword is a name for a text.
        /// </summary>
        TextId,

        /// <summary>
        /// The keyword is a name OR an ID for the line type.
        /// </summary>
        LinetypeId,

        /// <summary>
        /// The keyword is a name for the radius.
        /// </summary>
        RadiusId,

        /// <summary>
        /// The keyword is a name for a variable.
        /// </summary>
        VariableId,

        /// <summary>
        /// The keyword is a name for a Layout.
        /// </summary>
        LayoutId,

        /// <summary>
        /// The keyword is a name for a Plot Window.
        /// </summary>
        PlotwinId,

        /// <summary>
        /// The keyword is a name for a North symbol.
        /// </summary>
        NorthsymId,

        /// <summary>
        /// The keyword is a name for a User symbol.
        /// </summary>
        UsersymId,

        /// <summary>
        /// The keyword is a name for a Title Text.
        /// </summary>
        TitletextId,

        /// <summary>
        /// The keyword is a name for a Line object
        /// </summary>
        LineId,

        /// <summary>
        /// The keyword is a name for an Arc object
        /// </summary>
        ArcId,

        /// <summary>
        /// The keyword is a name for a y-axis coordinate value.
        /// </summary>
        YId,

        /// <summary>
        /// The keyword is a name for a x-axis coordinate value.
        /// </summary>
        XId,

        /// <summary>
        /// The keyword is a name for the window frame.
        /// </summary>
        WinframeId,

        /// <summary>
        /// The keyword is a name for the Grid symbol.
        /// </summary>
        GridsymId,

        /// <summary>
        /// The keyword is a name for the Grid symbol for the left ruler.
        /// </summary>
        GridsymaId,

        /// <summary>
        /// The keyword is a name for the Grid symbol for the right ruler.
        /// </summary>
        GridsymbId,

        /// <summary>
        /// The keyword is a name for the grid label.
        /// </summary>
        GridlabelId,

        /// <summary>
        /// The keyword is a name for the left grid label.
        /// </summary>
        LeftlabelId,

        /// <summary>
        /// The keyword is a name for the right grid label.
        /// </summary>
        RightlabelId,

        /// <summary>
        /// The keyword is a name for the lower grid ruler.
        /// </summary>
        LowerlabelId,

        /// <summary>
        /// The keyword is a name for the upper grid ruler.
        /// </summary>
        UpperlabelId,

        /// <summary>
        /// The keyword is a name for hiding lines.
        /// </summary>
        HidelnId,

        /// <summary>
        /// The keyword is a name for the full area mode.
        /// </summary>
        FullId,

        /// <summary>
        /// The keyword is a name for selected.
        /// </summary>
        SelectedId,

        /// <summary>
        /// The keyword is a name for the outer radius.
        /// </summary>
        OuterId,

        /// <summary>
        /// The keyword is a name for the center id.
        /// </summary>
        CenterId,

        /// <summary>
        /// The keyword is a name for the inner radius.
        /// </summary>
        InnerId,

        /// <summary>
        /// The keyword is a name for a horizontal mode
        /// </summary>
        HorizontalId,

        /// <summary>
        /// The keyword is a name for a vertical mode
        /// </summary>
        VerticalId,

        /// <summary>
        /// The keyword is a name for a left label alignment
        /// </summary>
        LeftId,
        
        /// <summary>
        /// The keyword is a name for a middle label alignment
        /// </summary>
        MidId,

        /// <summary>
        /// The keyword is a name for a right label alignment
        /// </summary>
        RightId,

        /// <summary>
        /// The keyword is a name for a top alignment.
        /// (This might be a vertical or horizontal alignment.)
        /// </summary>
        TopId,

        /// <summary>
        /// The keyword is a name for a Cap-align id.
        /// </summary>
        CapId,

        /// <summary>
        /// The keyword is a name for a half align id.
        /// </summary>
        HalfId,

        /// <summary>
        /// The keyword is a name for a base-align id.
        /// </summary>
        BaseId,

        /// <summary>
        /// The keyword is a name for a bottom alignment.
        /// </summary>
        BottomId,

        /// <summary>
        /// The keyword is a name for a Header.
        /// </summary>
        HeaderId,

        /// <summary>
        /// The members below carry no summaries; their position in the list gives their numeric
        /// value, so new keywords belong at the end to keep the existing values unchanged.
        /// </summary>
        VersionId,
        PencolorId,
        ConversionId,
        /// <summary>
        /// Choices of the conversion keyword; they relate to the LDF text transformation selected
        /// in the translator.
        /// </summary>
        OemId,
        NoneId,
        AzeriId,
        ItemlistId,
        SourceId,
        StaticId,
        QueryId,
        ItemsId,
        /// <summary>
        /// Keyword for a center coordinates object, which the target system saves through
        /// SaveCenterCoords.
        /// </summary>
        CenterCoordsId,
        PatternId,
        CoordinateFormatId,
    }
}
